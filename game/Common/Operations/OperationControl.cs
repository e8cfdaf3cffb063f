/*
 * One asynchronous operation seen from two sides: the executor calls OnOperationEnd, which sets
 * Finished and then calls endHandler and OperationFinished. The user waits through WaitFinish or
 * asks for a Skip.
 */
using System;
using System.Collections;

namespace Common.Operations
{
    /// <summary>
    /// Контроль одной асинхронной операции: исполнитель сообщает о ее окончании, пользователь ждет его или пропускает операцию.
    /// </summary>
    public class OperationControl : OperationControlBase, IUserOperationControl, IExecutorOperationControl
    {
        /// <summary>
        /// Already finished and never tracked by OperationsManager.
        /// </summary>
        public static readonly OperationControl Empty = new OperationControl(null) { Finished = true };

        private readonly Action<OperationControlBase> endHandler;

        public event EventHandler OperationFinished;
        public event EventHandler OperationSkipped;

        public bool Finished { get; private set; }
        public bool Skipped { get; private set; }

        public OperationControl(Action<OperationControlBase> endHandler)
        {
            this.endHandler = endHandler;
        }

        public void Skip()
        {
            // Skip only marks and announces the request; Finished stays false until the executor
            // calls OnOperationEnd.
            Skipped = true;
            if (OperationSkipped != null)
            {
                OperationSkipped(this, EventArgs.Empty);
            }
        }

        public void OnOperationEnd()
        {
            // Finished is set before the handlers run, so a MultipleOperationControl listening to
            // OperationFinished already sees this operation as done. Repeated calls run both
            // handlers again.
            Finished = true;
            if (endHandler != null)
            {
                endHandler(this);
            }

            if (OperationFinished != null)
            {
                OperationFinished(this, EventArgs.Empty);
            }
        }

        public IEnumerator WaitFinish()
        {
            // Yields null once per resume, so a coroutine that waits on this polls Finished every
            // frame.
            while (!Finished)
            {
                yield return null;
            }
        }
    }
}
