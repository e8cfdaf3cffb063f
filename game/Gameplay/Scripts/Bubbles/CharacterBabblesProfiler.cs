using UnityEngine;

namespace Gameplay.Scripts.Bubbles
{
    /// <summary>
    /// Профайлер, в котором хранятся бабблы героя, в том числе бабблы эмоций.
    /// </summary>
    public class CharacterBabblesProfiler : MonoBehaviourExt
    {
        /// <summary>
        /// GetPrefab returns each field for the CharacterBabble value of the same name.
        /// </summary>
        public Babble Crit;
        public Babble Block;
        public Babble Immune;
        public Babble Emotion1;
        public Babble Emotion2;
        public Babble Dodge;
    }
}
