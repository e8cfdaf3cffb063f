/*
 * State that never ends: DoWork keeps yielding and NextGameState is never set, so it stays null.
 */
using System.Collections;

namespace Common.States
{
    public class EmptyState : IState
    {
        public IState NextGameState { get; private set; }

        public IEnumerator DoWork()
        {
            // Loops forever, yielding 10 each step.
            while (true)
            {
                yield return 10;
            }
        }

        public void Start()
        {
          
        }
      
        public void Cleanup()
        {
        }

        public EmptyState()
        {
        }
    }
}
