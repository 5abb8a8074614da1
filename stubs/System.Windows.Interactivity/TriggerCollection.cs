// Stand-in for System.Windows.Interactivity.TriggerCollection (not served): the triggers of one element; an added trigger is attached to it.
using System.Collections.Specialized;

namespace System.Windows.Interactivity
{
    public sealed class TriggerCollection : FreezableCollection<TriggerBase>
    {
        private readonly DependencyObject owner;

        internal TriggerCollection(DependencyObject owner)
        {
            this.owner = owner;
            ((INotifyCollectionChanged)this).CollectionChanged += (s, e) =>
            {
                if (e.NewItems == null) return;
                foreach (TriggerBase trigger in e.NewItems) trigger.Attach(this.owner);
            };
        }

        protected override Freezable CreateInstanceCore() => new TriggerCollection(null);
    }
}
