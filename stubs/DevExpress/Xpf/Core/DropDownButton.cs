// Stand-in for the DevExpress type DevExpress.Xpf.Core.DropDownButton (vendor library, not served).
using System.Windows;
using System.Windows.Controls.Primitives;
namespace DevExpress.Xpf.Core {
    /// <summary>A button that opens PopupContent below itself when clicked.</summary>
    public class DropDownButton : SimpleButton {
        readonly Popup popup = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };
        public object PopupContent { get; set; }
        protected override void OnClick() {
            base.OnClick();
            if(PopupContent is UIElement content) {
                popup.PlacementTarget = this;
                popup.Child = content;
                popup.IsOpen = true;
            }
        }
    }
}
