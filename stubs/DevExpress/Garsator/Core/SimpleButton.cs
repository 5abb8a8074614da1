// Stand-in for the DevExpress type DevExpress.Garsator.Core.SimpleButton (vendor library, not served).
namespace DevExpress.Garsator.Core {
    /// <summary>A push button.</summary>
    public class SimpleButton : System.Windows.Controls.Button {
        public bool? IsChecked { get; set; } = false;
    }
}
