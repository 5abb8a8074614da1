// Stand-in for the DevExpress type DevExpress.Garsator.Grid.CardView (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    /// <summary>A view that shows each row as a card.</summary>
    public class CardView : GridViewBase {
        public DataTemplate CardTemplate { get; set; }
        public DataTemplate CardHeaderTemplate { get; set; }
        public CardLayout CardLayout { get; set; }
        public bool ShowCardExpandButton { get; set; } = true;
        public double SeparatorThickness { get; set; }
        /// <summary>No card layout is drawn by the stand-in, so a point hits no row.</summary>
        public CardViewHitInfo CalcHitInfo(Point point) {
            return new CardViewHitInfo(-1, true);
        }
    }
}
