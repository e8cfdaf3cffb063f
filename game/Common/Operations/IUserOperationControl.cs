/*
 * User-side contract for an operation: a finish event, a Finished flag, a Skip method, and
 * WaitFinish returning an IEnumerator.
 */
using System;
using System.Collections;

namespace Common.Operations
{
    public interface IUserOperationControl
    {
        event EventHandler OperationFinished;

        bool Finished { get; }
        void Skip();
        IEnumerator WaitFinish();
    }
}
