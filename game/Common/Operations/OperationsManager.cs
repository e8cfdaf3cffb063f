/*
 * Creates operation controls and tracks which are still running in one static list shared by all
 * callers and guarded by a lock. Each control, single or multiple, is built with
 * OperationEndHandler, which takes it off the list when invoked. AnyActive reports whether any
 * control is still registered.
 */
using System.Collections.Generic;

namespace Common.Operations
{
    public class OperationsManager
    {
        private static readonly object ActiveOperationsLocker = new object();
        private static readonly List<OperationControlBase> ActiveOperations = new List<OperationControlBase>();

        /// <summary>
        /// Returned as is and not added to the list, so it never counts toward AnyActive.
        /// </summary>
        public static OperationControl Empty { get { return OperationControl.Empty; } }

        public static OperationControl GetNew()
        {
            OperationControl operationAtom = new OperationControl(OperationEndHandler);

            lock (ActiveOperationsLocker)
            {
                ActiveOperations.Add(operationAtom);
            }
            
            return operationAtom;
        }

        public static bool AnyActive()
        {
            return ActiveOperations.Count != 0;
        }

        private static void OperationEndHandler(OperationControlBase operationControl)
        {
            lock (ActiveOperationsLocker)
            {
                // Removing an entry that is not in the list leaves it unchanged.
                ActiveOperations.Remove(operationControl);
            }
        }

        public static MultipleOperationControl GetMultiple()
        {
            MultipleOperationControl operationGroup = new MultipleOperationControl(OperationEndHandler);

            lock(ActiveOperationsLocker)
            {
                ActiveOperations.Add(operationGroup);
            }

            return operationGroup;
        }
    }
}
