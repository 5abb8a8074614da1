/*
 * Connects a ribbon to a ThemedWindow host: it never reports Aero mode, counts as a ribbon host
 * only when the window's actual kind is Ribbon, and passes the header height on as the caption
 * height; the other overrides do nothing.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Xpf.Ribbon {
	class ThemedWindowHelper : BaseRibbonWindowHelper<ThemedWindow> {
		public ThemedWindowHelper(RibbonControl ribbon) : base(ribbon) { }
		public override bool IsAeroMode { get { return false; } }
		public WindowTitleAlignment TitleAlignment { get { return WindowInstance.TitleAlignment; } }
		/// <summary>
		/// With no window attached, this is false.
		/// </summary>
		protected override bool HasRibbonWindowAsParentOverride { get { return WindowInstance != null && WindowInstance.ActualWindowKind == WindowKind.Ribbon; } }
		public override void SetAeroContentHorizontalOffset(double offset) {
		}
		public override void SetRibbonHeaderBorderHeight(double height) {
			WindowChrome.SetCaptionHeight(WindowInstance, height);
		}
		public override void DragOrMaximizeWindow(object sender, MouseButtonEventArgs mouseButtonEventArgs) {
		}
		public override void ShowSystemMenu(UIElement headerBorder, Point point) {
		}
	}
}
