// Stand-in for System.Windows.Interactivity.TriggerBase (not served): runs its actions when it fires.
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    public abstract class TriggerBase : Animatable
    {
        private readonly TriggerActionCollection actions = new TriggerActionCollection();

        public TriggerActionCollection Actions => actions;

        public DependencyObject AssociatedObject { get; private set; }

        internal void Attach(DependencyObject associatedObject)
        {
            AssociatedObject = associatedObject;
            OnAttached();
        }

        protected virtual void OnAttached()
        {
        }

        protected void InvokeActions(object parameter)
        {
            foreach (TriggerAction action in Actions)
            {
                // Actions are attached on each firing here; the library attaches them once, with
                // the trigger.
                action.Attach(AssociatedObject);
                action.CallInvoke(parameter);
            }
        }
    }
}
