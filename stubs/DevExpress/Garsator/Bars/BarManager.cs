// Stand-in for the DevExpress type DevExpress.Garsator.Bars.BarManager (vendor library, not served).
using System.Collections.ObjectModel;
using System.Windows.Controls;
namespace DevExpress.Garsator.Bars {
    /// <summary>Holds bars around its one child (the Decorator's content).</summary>
    public class BarManager : Decorator {
        public ObservableCollection<Bar> Bars { get; } = new ObservableCollection<Bar>();
    }
}
