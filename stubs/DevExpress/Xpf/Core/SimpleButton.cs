// Stand-in for the DevExpress type DevExpress.Xpf.Core.SimpleButton (vendor library, not served).
namespace DevExpress.Xpf.Core {
    /// <summary>A push button.</summary>
    public class SimpleButton : System.Windows.Controls.Button {
        public bool? IsChecked { get; set; } = false;
    }
}
