// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarManager (vendor library, not served).
using System.Collections.ObjectModel;
using System.Windows.Controls;
namespace DevExpress.Xpf.Bars {
    /// <summary>Holds bars around its one child (the Decorator's content).</summary>
    public class BarManager : Decorator {
        public ObservableCollection<Bar> Bars { get; } = new ObservableCollection<Bar>();
    }
}
