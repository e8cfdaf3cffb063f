/*
 * Stores a context for derived states and gives Start and Cleanup empty default bodies.
 */
namespace Common.States
{
    public abstract class StateBase<TContext> : StateBase
    {
        protected StateBase(TContext context)
        {
            Context = context;
        }

        protected TContext Context { get; set; }

        public override void Start()
        {
            
        }

        public override void Cleanup()
        {
            
        }
    }
}
