/*
 * Size arithmetic for fitting an accordion popup around its content.
 */
namespace DevExpress.Xpf.Accordion.Utils {
	using System;
	using System.Windows;

	public static class AccordionPopupHelper {
		public static Size CalculatePopupContentSize(Point actualContentOffset, Size actualContentSize) {
			// Adds the offset on both sides; offset (4, 2) around 100×50 content gives 108×54.
			return new Size(actualContentSize.Width + 2 * actualContentOffset.X, actualContentSize.Height + 2 * actualContentOffset.Y);
		}
		public static Size CalculatePopupMinSize(Size contentSize, Size popupDefaultSize, Size popupMinSize, double popupMaxHeight) {
			double contentWidth = contentSize.Width;
			double contentHeight = contentSize.Height;
			Size calculatedMinSize = popupMinSize;
			if(contentWidth > popupDefaultSize.Width)
				calculatedMinSize.Width = contentWidth;
			// Example: default 200×100, minimum 150×80, maximum height 300, content 250×400 gives
			// 250×300. The width exceeds the default and the height is capped at the maximum.
			if(contentHeight > popupDefaultSize.Height && contentHeight > popupMinSize.Height)
				calculatedMinSize.Height = (contentHeight < popupMaxHeight) ? contentHeight : popupMaxHeight;
			return calculatedMinSize;
		}
		public static double CalculatePopupMinWidth(Size contentSize, double popupWidth) {
			return Math.Max(contentSize.Width, popupWidth);
		}
	}
}
