/*
 * Two DXExpander variants whose measuring takes one dimension from the child's desired size:
 * AccordionExpander takes the width and AccordionViewExpander the height. AccordionViewExpander
 * also keeps its MinWidth at the larger of ContentMinWidth and ItemMinWidth, recomputed whenever
 * either one changes.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using System.Windows;

namespace DevExpress.Xpf.Accordion.Native {
	public class AccordionExpander : DXExpander {
		protected override Size MeasureOverride(Size constraint) {
			Size size = base.MeasureOverride(constraint);
			// Only the width is replaced; the height stays the base measure's result, and without
			// a child nothing changes.
			if(Child != null)
				size.Width = Child.DesiredSize.Width;
			return size;
		}
	}
	public class AccordionViewExpander : DXExpander {
		#region Dependency Properties
		/// <summary>
		/// Has no change callback here; it only stores the flag.
		/// </summary>
		public static readonly DependencyProperty IsContentCollapsedProperty =
			DependencyProperty.Register("IsContentCollapsed", typeof(bool), typeof(AccordionViewExpander), new PropertyMetadata(false));
		public static readonly DependencyProperty ContentMinWidthProperty =
			DependencyProperty.Register("ContentMinWidth", typeof(double), typeof(AccordionViewExpander), new PropertyMetadata((double)0.0, (d, e) => ((AccordionViewExpander)d).OnMinWidthChanged()));
		public static readonly DependencyProperty ItemMinWidthProperty =
			DependencyProperty.Register("ItemMinWidth", typeof(double), typeof(AccordionViewExpander), new PropertyMetadata((double)0.0, (d, e) => ((AccordionViewExpander)d).OnMinWidthChanged()));
		#endregion
		#region Properties
		public bool IsContentCollapsed {
			get { return (bool)GetValue(IsContentCollapsedProperty); }
			set { SetValue(IsContentCollapsedProperty, value); }
		}
		public double ContentMinWidth {
			get { return (double)GetValue(ContentMinWidthProperty); }
			set { SetValue(ContentMinWidthProperty, value); }
		}
		public double ItemMinWidth {
			get { return (double)GetValue(ItemMinWidthProperty); }
			set { SetValue(ItemMinWidthProperty, value); }
		}
		#endregion
		protected override Size MeasureOverride(Size constraint) {
			Size size = base.MeasureOverride(constraint);
			// Only the height follows the child; the width stays the base result.
			if(Child != null)
				size.Height = Child.DesiredSize.Height;
			return size;
		}
		/// <summary>
		/// For example, ContentMinWidth 120 and ItemMinWidth 80 give MinWidth 120. A MinWidth set
		/// directly is overwritten at the next change of either property.
		/// </summary>
		void OnMinWidthChanged() {
			SetValue(MinWidthProperty, System.Math.Max(ContentMinWidth, ItemMinWidth));
		}
	}
}
