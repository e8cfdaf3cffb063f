using System.Collections;

namespace Common.States
{
    /// <summary>
    /// Базовый класс состояний игры; StateBase&lt;TContext&gt; добавляет к нему контекст.
    /// </summary>
    public abstract class StateBase : IState
    {
        public IState NextGameState { get; protected set; }

        public abstract IEnumerator DoWork();

        public abstract void Start();

        public abstract void Cleanup();
    }
}
