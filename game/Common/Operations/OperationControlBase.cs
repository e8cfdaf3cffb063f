namespace Common.Operations
{
    /// <summary>
    /// Базовый класс для произвольных манипуляций с одной или несколькими асинхронными операциями, из класса основанного на Monobehavior должна совершаться только та работа,
    /// которая связана с игровыми объектами.
    /// </summary>
    public abstract class OperationControlBase
    {
        /// <summary>
        /// Protected, so only derived controls can be created; each one is registered through
        /// OperationsManager.
        /// </summary>
        protected OperationControlBase()
        {
        }
    }
}
