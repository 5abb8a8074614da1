/*
 * Base adapter for exchanging inventory data with third-party formats. Its protected members reach
 * the inventory detail frame, its data view, CRUD component and project info. They also offer
 * steps to clear cached inventory data, find group rows, create groups and turn a parsed XML data
 * tree into inventory items with new IDs and parent links. The static part picks an adapter per
 * ThirdItem value and builds the import and export menu from the values that have one.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

using AlriVik.Infrastucture.Common;
using ZALRIZA.AppBase.Component;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Component.EdiAdper;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Component.EdiAdper.DataExpand;

using AlriVik.Frame.Common;
using System.Windows;

using Module.JalleRix.Components.Inventory;
using Module.JalleRix.Common.EdiAdper;

namespace Module.JalleRix.Common.EdiAdper
{
    public class ThirdItemAdper : ThirdItemBase
    {
        
        private AdperExpandItemBase<ProjectInfo> _PInfo = null;

        protected string xmlpath;
        /// <summary>
        /// This and the next two properties read the current frame through the VmUnity singleton on
        /// every access; only PInfo is cached.
        /// </summary>
        protected FrameTreeInvDetail _frameTreeInv
        {
            get
            {
                return VmUnity.Instance.InvManPageViewModel.InvDetailFrame;
            }
        }

        protected InvDetailDataCore _frameDataView
        {
            get
            {
                return _frameTreeInv.GetComponent<InvDetailDataCore>();
            }
        }

        protected InvDetailCRUD _Crud
        {
            get
            {
                return _frameTreeInv.GetComponent<InvDetailCRUD>();
            }
        }

        protected AdperExpandItemBase<ProjectInfo> PInfo
        {
            get
            {
                return _PInfo ?? (_PInfo = new AdperExpandItemBase<ProjectInfo>(_frameTreeInv.dbProject.PInfo));
            }
        }

        protected void ClearInvs()
        {
            // The root is read before the caches are cleared and added back afterwards, so the
            // reloaded view still has its root project.
            InvDetail root = _frameDataView.RootProject.ItemValue<InvDetail>();
            dbProject.dbCache.ClearItem(typeof(InvDetail).FullName);
            dbProject.dbCache.ClearItem(typeof(InvFound).FullName);
            dbProject.dbCache.ClearItem(typeof(InvFoundItem).FullName);
            dbProject.dbCache.ClearItem(typeof(FeeFormula).FullName);

            dbProject.dbCache.Add(root);
            _frameTreeInv.DataView.DataBuffer.Clear();
            _frameTreeInv.DataView.LoadBuffer(null);
        }
        protected ItemNode _FindGroupRow(DataRow row, string xmlField)
        {
            var gtype = _GroupTypeConvert(row, xmlField);
            // When several buffered rows share the group type, the last one is taken.
            var result = _Crud.DataView.BufferTo<InvDetail>(m=>m.GroupType == gtype).LastOrDefault();
            return result.Item1  as ItemNode;
        }

        /// <summary>
        /// Every top-level item without a PID gets this same parent.
        /// </summary>
        protected void SnycInv(string table, ItemNode TopNodePid, Action<DataRowNode> @do = null)
        {
            SnycInv(table, m => TopNodePid, @do);
        }

        protected void SnycInv(string table,Func<DataRow,ItemNode> findPNode,Action<DataRowNode> @do=null)
        {
            // Uses the first tree node whose table matches; First throws if none does.
            TreeNode<DataRowNode> ttv = XmlDataTree.FlattenNode().First(m => m.Value.TableName == table);

            ttv.Children.ForEach(top => {
                top.Traverse(node1 => {
                    InvDetail item = node1.Value.InvItem;
                    if (item == null)
                    {
                        return;
                    }
                    // A PID that is already set, such as one given by the parent below, is kept;
                    // findPNode only supplies it when it is null.
                    item.PID = item.PID ?? findPNode.Invoke(node1.Value.Row).ID;

                    // Every item gets a new ID, replacing any it had.
                    item.ID = ZALRIZA.AppBase.GenerateCode.GuidMumber;
                    @do?.Invoke(node1.Value);

                    // Children are pointed at the new ID so their PID stays valid after the old ID
                    // is replaced.
                    node1.Children.ForEach(m => m.Value.InvItem.PID = item.ID);
                });
               
            });

            
            // All items under the table node that carry an InvItem are created in one call.
            var items = ttv.FlattenValue().Where(m=>m.InvItem!=null).Select(m => _frameDataView.CreateItem(m.InvItem));

            _Crud.Creates(items);
        }


        /// <summary>
        /// The group is created under the root project.
        /// </summary>
        protected ItemNode CreateGroup(string type, string name)
        {
            var group = _Crud.NewGroupRow(type, name);
            return _Crud.CreateGroup(_frameDataView.RootProject, group);
        }

        #region Create Menu
        /// <summary>
        /// Returns null for formats with no adapter, which the menu below does not offer.
        /// </summary>
        public static ThirdItemBase EdiAdperFactor(ZALRIZA.EBidding.ThirdItem third)
        {
            ThirdItemBase itembase = null;
            switch (third)
            {
                case ZALRIZA.EBidding.ThirdItem.GoudiGBQ:
                    itembase = new ThirdItemAdperHLJ();
                    break;
                case ZALRIZA.EBidding.ThirdItem.YangNi:
                    itembase = new YN();
                    break;
                default:
                    break;
            }
            return itembase;
        }
        static void DoImopt(ZALRIZA.EBidding.ThirdItem third)
        {
            // Append only offers formats the factory supports, so method_ is not null when this is
            // reached from the menu.
            var method_ = EdiAdperFactor(third);
            method_.Import();
        }
        static void DoIOutput(ZALRIZA.EBidding.ThirdItem third)
        {
            var method_ = EdiAdperFactor(third);
            method_.Output();
        }

        public static void Append(DevExpress.Xpf.Bars.BarSubItem barSubItem)
        {
            // Existing entries are cleared so repeated calls do not duplicate the menu.
            barSubItem.Items.Clear();
            // One submenu per ThirdItem value that an adapter serves, each holding an import and an
            // export button that carry the enum value in Tag.
            var items = EnumUtil.ConvertTuple(typeof(ZALRIZA.EBidding.ThirdItem), typeof(ZALRIZA.EBidding.ThirdItem)).Where(m => EdiAdperFactor((ZALRIZA.EBidding.ThirdItem)m.Item1) != null).Select(m =>
            {
                var sub = new DevExpress.Xpf.Bars.BarSubItem();
                sub.Content = m.Item2.ToString();
                sub.Tag = m.Item1;
                return sub;
            }).ToList();

            items.ForEach(m =>
            {
                DevExpress.Xpf.Bars.BarButtonItem sub1 = new DevExpress.Xpf.Bars.BarButtonItem
                {
                    Content = "导入",
                    Tag = m.Tag
                };
                DevExpress.Xpf.Bars.BarButtonItem sub2 = new DevExpress.Xpf.Bars.BarButtonItem
                {
                    Content = "导出",
                    Tag = m.Tag
                };
                m.Items.Add(sub1);
                m.Items.Add(sub2);
                // Each handler captures its own submenu m, so the enum value is read from that
                // submenu's Tag at click time.
                sub1.ItemClick += (s, e) =>
                {
                    DoImopt((ZALRIZA.EBidding.ThirdItem)m.Tag);
                };
                sub2.ItemClick += (s, e) =>
                {
                    DoIOutput((ZALRIZA.EBidding.ThirdItem)m.Tag);
                };
            });

            barSubItem.Items.AddRange(items);
        }
        #endregion
    }
}
