// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.XYDiagram2D.
using System.Collections.ObjectModel;
namespace DevExpress.Xpf.Charts {
    public class XYDiagram2D : Diagram {
        readonly ObservableCollection<Pane> panes = new ObservableCollection<Pane>();
        public ObservableCollection<Pane> Panes { get { return panes; } }
        public Pane ActualDefaultPane { get; set; }
        public bool IsNavigationEnabled { get; set; }
    }
}
