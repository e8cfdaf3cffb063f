/*
 * Shows a bubble for ShowTime seconds: StartShow sets the hide time and activates the object, and
 * Update, which runs only while it is active, deactivates it once that time is reached.
 */
using UnityEngine;

namespace Gameplay.Scripts.Bubbles
{
    /// <summary>
    /// Баббл над персонажем: показывается на ShowTime секунд и сам скрывается.
    /// </summary>
    public class Babble : MonoBehaviour
    {
        public float ShowTime = 1.5f;

        private float hideTime;

        public bool IsActive
        {
            get { return gameObject.activeSelf; }
        }

        public void StartShow()
        {
            // For example, StartShow at Time.time 10 with ShowTime 1.5 hides from 11.5 on;
            // hideTime starts at 0, so a bubble activated without StartShow hides on its first
            // Update.
            hideTime = Time.time + ShowTime;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        protected void Update()
        {
            if (Time.time >= hideTime)
            {
                Hide();
            }
        }
    }
}
