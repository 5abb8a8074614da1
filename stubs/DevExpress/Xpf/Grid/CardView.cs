// Stand-in for the DevExpress type DevExpress.Xpf.Grid.CardView (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>A view that shows each row as a card.</summary>
    public class CardView : GridViewBase {
        public DataTemplate CardTemplate { get; set; }
        public DataTemplate CardHeaderTemplate { get; set; }
        public CardLayout CardLayout { get; set; }
        public bool ShowCardExpandButton { get; set; } = true;
        public double SeparatorThickness { get; set; }
        /// <summary>The row at a point of the view (the stand-in draws no card layout: the cards are table rows).</summary>
        public CardViewHitInfo CalcHitInfo(Point point) {
            return new CardViewHitInfo(RowHandleAt(InputHitTest(point) as DependencyObject), true);
        }
    }
}
