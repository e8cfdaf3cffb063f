/*
 * Lists the kinds of character babble, numbered from 0 (Crit) to 5 (Dodge).
 */
namespace Gameplay.Scripts.Bubbles
{
    public enum CharacterBabble
    {
        Crit,
        Block,
        Immune,
        Emotion1,
        Emotion2,
        Dodge
    }
}
