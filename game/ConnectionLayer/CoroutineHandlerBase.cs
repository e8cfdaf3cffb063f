/*
 * Runs one server command as a Unity coroutine and makes sure the context's callback fires when it
 * ends. Handler shows the manager's loader, steps through Process, calls Finish if Process did
 * not, hides the loader and frees the slot. A start while a run is active fails the new context at
 * once with AlreadyInProgress.
 */
using System.Collections;
using UnityEngine;

namespace ConnectionLayer
{
    /// <summary>
    /// базовый тип для хранения в контейнере
    /// </summary>
    public abstract class CoroutineHandlerBase
    {
    }

    public abstract class CoroutineHandler<T> : CoroutineHandlerBase where T : Connection.ConnectionHandlerContext
    {
        protected bool IsFinished { get; private set; }

        public void StartCoroutineHandler(MonoBehaviour holder, T context)
        {
            if (handler != null)
            {
                context.Success = false;
                context.ErrorCode = Connection.ErrorCode.AlreadyInProgress;
                // IsFinished belongs to the running request. It is saved and restored so that
                // failing the rejected context does not make the running Handler skip its own
                // Finish.
                var isFinished = IsFinished;
                Finish(context);
                IsFinished = isFinished;
                return;
            }

            handler = Handler(context);

            holder.StartCoroutine(handler);
        }

        protected abstract IEnumerator Process(T context);

        private IEnumerator handler;

        private IEnumerator Handler(T context)
        {
            IsFinished = false;

            Connection.ConnectionManager.Instance.ShowLoader();

            for (var routine = Process(context); routine != null && routine.MoveNext(); )
            {
                yield return routine.Current;
            }

            if (!IsFinished)
            {
                Finish(context);
            }

            Connection.ConnectionManager.Instance.HideLoader();

            handler = null;
        }

        protected void Finish(Connection.ConnectionHandlerContext context)
        {
            IsFinished = true;
            Connection.ConnectionManager.Instance.OnHandlerFinished(this);

            if (context.OnFinishedHandler != null)
            {
                context.OnFinishedHandler(context);
            }
        }
    }
}
