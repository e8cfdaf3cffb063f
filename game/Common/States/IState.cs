/*
 * State contract with Start, Cleanup, a DoWork method returning an IEnumerator, and a
 * NextGameState link to another state.
 */
using System.Collections;

namespace Common.States
{
    public interface IState
    {
        IState NextGameState { get; }
        IEnumerator DoWork();
        void Start();
        void Cleanup();
    }
}
