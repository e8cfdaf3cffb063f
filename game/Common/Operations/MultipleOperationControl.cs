/*
 * Tracks a group of operations as one: each added operation's OperationFinished event rechecks the
 * whole list. When every member has Finished, the group marks itself finished, calls endHandler
 * and raises its own OperationFinished, once. Skip forwards to every member, and WaitFinish yields
 * until Finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Common.Operations
{
    /// <summary>
    /// Контроль группы операций: заканчивается, когда закончились все добавленные в него операции.
    /// </summary>
    public class MultipleOperationControl : OperationControlBase, IUserOperationControl
    {
        private readonly Action<OperationControlBase> endHandler;
        private readonly List<IUserOperationControl> operations = new List<IUserOperationControl>();

        public event EventHandler OperationFinished;

        public bool Finished { get; private set; }

        public MultipleOperationControl(Action<OperationControlBase> endHandler)
        {
            this.endHandler = endHandler;
        }

        public void Add(IUserOperationControl operation)
        {
            operations.Add(operation);
            operation.OperationFinished += OnOperationFinished;
            // Checking at once means a group whose added operations are all already finished ends
            // right here, while a group with nothing added never ends.
            OnOperationFinished(operation, EventArgs.Empty);
        }

        private void OnOperationFinished(object sender, EventArgs e)
        {
            // The Finished guard keeps the end from firing twice, for example when a member raises
            // OperationFinished again after the group has already ended.
            if (Finished || !operations.TrueForAll(operation => operation.Finished))
            {
                return;
            }

            Finished = true;
            endHandler(this);
            if (OperationFinished != null)
            {
                OperationFinished(this, EventArgs.Empty);
            }
        }

        public void Skip()
        {
            operations.ForEach(operation => operation.Skip());
        }

        public IEnumerator WaitFinish()
        {
            while (!Finished)
            {
                yield return null;
            }
        }
    }
}
