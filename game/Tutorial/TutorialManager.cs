/*
 * Reports whether the first-start tutorial was passed: a nonzero int under tutorial_passed_
 * followed by GameTutorial.FirstStart as text.
 */
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Туториалы; пройденные хранятся в PlayerPrefs.
    /// </summary>
    public class TutorialManager : MonoBehaviour
    {
        private const string PlayerPrefs_TutorialPassed = "tutorial_passed_";

        public static bool IsFistTutorialPassed()
        {
            return PlayerPrefs.GetInt(PlayerPrefs_TutorialPassed + GameTutorial.FirstStart, 0) != 0;
        }
    }
}
