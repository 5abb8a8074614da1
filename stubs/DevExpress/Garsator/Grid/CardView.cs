// Stand-in for the DevExpress type DevExpress.Garsator.Grid.CardView (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Grid {
    public class CardView : GridViewBase {
        public CardViewHitInfo CalcHitInfo(Point point) {
            return new CardViewHitInfo(-1, true);
        }
    }
}
