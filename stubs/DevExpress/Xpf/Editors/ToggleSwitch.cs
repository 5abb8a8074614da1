// Stand-in for the DevExpress type DevExpress.Xpf.Editors.ToggleSwitch (vendor library, not served).
using System.Windows.Controls.Primitives;

namespace DevExpress.Xpf.Editors {
    /// <summary>An on/off switch with a caption for each state.</summary>
    public class ToggleSwitch : ToggleButton {
        public object CheckedStateContent { get; set; }
        public object UncheckedStateContent { get; set; }
    }
}
