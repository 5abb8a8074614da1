/*
 * Serves as the tree view source for the inventory frame. After each base refresh it recomputes
 * every node's mark icons and limit-price arrows, casting every item to InvDetailItemNode.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.DataView;

namespace Module.JalleRix.Components.Inventory
{
    public class SourceTreeView : SourceTreeView<object>
    {
        FrameTreeInvDetail Frame { get; set; }

        public SourceTreeView(FrameTreeInvDetail frame, IEnumerable<object> collection) : base(collection, frame)
        {
            Frame = frame;

        }
        public override void Refresh()
        {
            base.Refresh();
            this.Cast<InvDetailItemNode>().ToList().ForEach(m =>
            {
                m.Icos.Refsh();
                m.IcosLimitPrice.RefIcosLimitPrice();
            });

        }

    }
}
