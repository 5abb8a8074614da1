/*
 * A flyout whose StaysOpen is turned off at construction, and whose base Popup is exposed to code
 * within this assembly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Editors.Flyout;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Accordion {
	public class AccordionFlyoutControl : FlyoutControl {
		public AccordionFlyoutControl() : base() {
			StaysOpen = false;
		}
		protected internal System.Windows.Controls.Primitives.Popup Popup {
			get { return base.Popup; }
		}
	}
}
