/*
 * Supplies the tree data for inventory items, wrapping every item as an InvDetailItemNode. Loading
 * rebuilds the root, fills the buffer with those nodes and links them into a tree through
 * FillChilds. When no source is given, all InvDetail items in the project cache are loaded.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.Common;
using WandH = ZALRIZA.AppBase.Model.WandH;

namespace Module.JalleRix.Components.Inventory
{
    public class InvDetailDataCore : TreeDataCore<WandH.InvDetail>
    {
        public ItemNode RootProject
        {
            get
            {
                // Assumes the rebuilt root has at least one child, and treats the first one as the
                // project node.
                return Root.Children[0];
            }
        }

        public InvDetailDataCore(string name) : base(name, ProjectBase.Instance.DbProject, true, true)
        {
            DbBase = ProjectBase.Instance.DbProject;
        }

        public override IItemViewModel CreateItem(object item)
        {
            return new InvDetailItemNode(this, item);
        }
        public override IEnumerable<IItemViewModel> CreateItemNodes(IEnumerable<WandH.InvDetail> item)
        {
            return item.Select(m => new InvDetailItemNode(this, m));
        }
        protected override void _LoadBuffer(IEnumerable<object> sour)
        {
            // A null source falls back to every cached InvDetail item.
            IEnumerable<WandH.InvDetail> rList = sour == null ? null : sour.Cast<WandH.InvDetail>();
            rList = rList == null ? DbBase.dbCache.Items<WandH.InvDetail>() : rList;
            List<InvDetailItemNode> nodes = rList.Select(f => CreateItem(f) as InvDetailItemNode).ToList();
            // The root is recreated before nodes are added, so each load starts from a fresh tree.
            Root = ItemNode.CreateRoot(this);
            nodes.ToList().ForEach(DataBuffer.Add);
            Root.FillChilds();
        }
    }
}
