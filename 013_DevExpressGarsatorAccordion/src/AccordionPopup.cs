/*
 * DefaultMenuItemNames holds the names of two built-in menu entries, a separator and a button
 * group. AccordionPopup is a Popup sized against its PlacementTarget. It recalculates whenever it
 * opens and whenever its ActualContent element changes size. On each recalculation it widens
 * MinWidth to fit the content, sets its height to the target's ActualHeight, and points
 * HorizontalOffset toward the side of the target where the child sits. MinWidth returns to
 * DefaultWidth on Loaded and again on close, so growth from one opening does not carry into the
 * next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Accordion.Native;
using DevExpress.Xpf.Accordion.Utils;
using DevExpress.Xpf.Core.Native;

namespace DevExpress.Xpf.Accordion {
	public static class DefaultMenuItemNames {
		/// <summary>
		/// The match is exact and case-sensitive, and a null name returns false.
		/// </summary>
		public static bool IsDefaultName(string name) { 
			return new List<string> { Separator, MenuButtonsGroup }.Contains(name);
		}
		public static string Separator { get { return "bSeparator"; } }
		public static string MenuButtonsGroup { get { return "bgMenuButtonsGroup"; } }
	}
	public class AccordionPopup : Popup {
		public static readonly DependencyProperty ActualContentProperty;
		public static readonly DependencyProperty DefaultWidthProperty;
		static AccordionPopup() {
			DependencyPropertyRegistrator<AccordionPopup>.New()
				.Register(x => x.ActualContent, out ActualContentProperty, null, (d, e) => d.IsActualContentChanged(e))
				.Register(x => x.DefaultWidth, out DefaultWidthProperty, 0d);
		}
		public AccordionPopup() : base() {
			Loaded += OnLoaded;
			Unloaded += OnUnloaded;
		}
		/// <summary>
		/// The handler moves from the old element to the new one, so only the current ActualContent
		/// can trigger a resize.
		/// </summary>
		void IsActualContentChanged(DependencyPropertyChangedEventArgs e) {
			ContentControl prevContent = e.OldValue as ContentControl;
			ContentControl nextContent = e.NewValue as ContentControl;
			if(prevContent != null)
				prevContent.SizeChanged -= Content_SizeChanged;
			if(nextContent != null)
				nextContent.SizeChanged += Content_SizeChanged;
		}
		void Content_SizeChanged(object sender, SizeChangedEventArgs e) {
			// Size updates cast PlacementTarget to FrameworkElement, so nothing runs until a
			// target is set.
			if(PlacementTarget == null)
				return;
			UpdateSizeAndOffset();
		}
		void UpdatePopupSize() {
			// The content's offset inside Child is passed along with its desired size, so the
			// helper can include the surrounding chrome in the width.
			Size desiredSize = AccordionPopupHelper.CalculatePopupContentSize(ActualContent.TranslatePoint(new Point(0, 0), Child), ActualContent.DesiredSize);
			var maxHeight = ((FrameworkElement)PlacementTarget).ActualHeight;
			MinWidth = AccordionPopupHelper.CalculatePopupMinWidth(desiredSize, MinWidth);
			// Max and min height are both set to the target's height, which fixes the popup to
			// exactly that height.
			MaxHeight = maxHeight;
			MinHeight = maxHeight;
		}
		void OnLoaded(object sender, RoutedEventArgs e) {
			MinWidth = DefaultWidth;
		}
		void OnUnloaded(object sender, RoutedEventArgs e) { 
		}
		public void UpdateSizeAndOffset() {
			UpdatePopupSize();
			UpdatePopupHorizontalOffset();
		}
		protected override void OnOpened(EventArgs e) {
			base.OnOpened(e);
			if(PlacementTarget == null)
				return;
			UpdateSizeAndOffset();
		}
		void UpdatePopupHorizontalOffset() {
			// The sign follows the child's X position relative to the target, and the magnitude is
			// kept. For example, an offset of 10 with the child at X = -40 becomes -10, and it
			// stays 10 while X >= 0.
			HorizontalOffset = Child.TranslatePoint(new Point(0, 0), PlacementTarget).X >= 0 ? Math.Abs(HorizontalOffset) : -Math.Abs(HorizontalOffset);
		}
		protected override void OnClosed(EventArgs e) {
			base.OnClosed(e);
			// This resets any width added by UpdatePopupSize, so the next opening starts from
			// DefaultWidth.
			MinWidth = DefaultWidth;
		}
		public FrameworkElement ActualContent {
			get { return (FrameworkElement)GetValue(ActualContentProperty); }
			set { SetValue(ActualContentProperty, value); }
		}
		public double DefaultWidth {
			get { return (double)GetValue(DefaultWidthProperty); }
			set { SetValue(DefaultWidthProperty, value); }
		}
	}
}
