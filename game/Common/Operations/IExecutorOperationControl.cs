/*
 * Executor-side contract for an operation: a skip event, Skipped and Finished flags, and an end
 * callback.
 */
using System;

namespace Common.Operations
{
    public interface IExecutorOperationControl
    {
        event EventHandler OperationSkipped;
        bool Skipped { get; }
        bool Finished { get; }

        void OnOperationEnd();
    }
}
