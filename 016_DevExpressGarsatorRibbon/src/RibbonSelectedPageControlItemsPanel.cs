/*
 * Stacks its children on top of each other in one shared area: measuring reports the largest width
 * and height among them, and arranging gives each the whole final size at the origin.
 */
using DevExpress.Xpf.Ribbon.Internal;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Xpf.Ribbon {
	public class RibbonSelectedPageControlItemsPanel : FakeRecyclingPanel<RibbonPagesControl> {
		protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize) {
			System.Windows.Size result = default(System.Windows.Size);
			foreach(RibbonPagesControl item in EnumerateChildren()) {
				item.Measure(availableSize);
				// Width and height are maximized separately, so children of 100x40 and 80x60 yield
				// 100x60.
				result.Width = Math.Max(result.Width, item.DesiredSize.Width);
				result.Height = Math.Max(result.Height, item.DesiredSize.Height);
			}
			return result;
		}
		protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize) {
			foreach(RibbonPagesControl item in EnumerateChildren()) {
				// Children overlap rather than tile, each filling the panel from its top-left
				// corner.
				item.Arrange(new System.Windows.Rect(new System.Windows.Point(), finalSize));
			}
			return finalSize;
		}
		public RibbonSelectedPageControlItemsPanel() : base() {
		}
	}
}
