/*
 * One display position for a character's speech bubbles, reusing one bubble instance per bubble
 * type. ShowBabble hides the current bubble, takes the cached instance for the type or
 * instantiates the prefab once, places it with a random tilt and starts it. Update frees the slot
 * once that bubble is no longer active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Gameplay.Scripts.Bubbles
{
    public class BabbleSlot : MonoBehaviourExt
    {
        public float DeflectionAngle = 15;
        public float NegativeDeflectionAngle = -15;

        private readonly Dictionary<CharacterBabble, Babble> babblesCache = new Dictionary<CharacterBabble, Babble>();

        public Babble ActiveBabble { get; private set; }

        public bool Using { get; private set; }

        protected void Update()
        {
            if (Using && !ActiveBabble.IsActive)
            {
                ActiveBabble = null;
                Using = false;
            }
        }

        public void ShowBabble(Babble prefab, CharacterBabble babbleType)
        {
            if (ActiveBabble != null)
            {
                ActiveBabble.Hide();
            }

            Using = true;
            Babble babble;
            // The cache is keyed by type only, so after the first call a different prefab for the
            // same type is ignored.
            if (!babblesCache.TryGetValue(babbleType, out babble))
            {
                babble = InstantiateBubble(prefab);
                babblesCache.Add(babbleType, babble);
            }

            ActiveBabble = babble;
            InitBabble(ActiveBabble);

            ActiveBabble.StartShow();
        }

        private Babble InstantiateBubble(Babble prefabBabble)
        {
            return Instantiate(prefabBabble);
        }

        private void InitBabble(Babble babble)
        {
            // Parenting to the slot and then detaching copies the slot's world position and tilt,
            // but leaves the bubble behind if the character moves.
            babble.transform.parent = transform;
            babble.transform.localRotation = GetRotation();
            babble.transform.localPosition = Vector3.zero;
            babble.transform.localScale = Vector3.one;
            babble.transform.parent = null;
        }

        private Quaternion GetRotation()
        {
            var angle = Random.Range(NegativeDeflectionAngle, DeflectionAngle);
            return Quaternion.AngleAxis(angle, Vector3.forward);
        }
    }
}
