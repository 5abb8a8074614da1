// Stand-in for System.Windows.Interactivity.TriggerActionCollection (not served): the actions of one trigger.
using System.Windows;

namespace System.Windows.Interactivity
{
    public class TriggerActionCollection : FreezableCollection<TriggerAction>
    {
        protected override Freezable CreateInstanceCore() => new TriggerActionCollection();
    }
}
