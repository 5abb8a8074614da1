/*
 * Create, remove, reorder and retype operations for the inventory detail tree, with nodes built
 * from InvDetail rows by the data core. New nodes and groups are inserted into a parent first and
 * then passed to the base _Create. Creating an ordinary row may first offer to create a default
 * group when none exists. Group numbering reads the group rows already in dbCache, and retyping
 * runs inside BeginEdit/EndEdit and ends with Update and a frame refresh.
 */
using ZALRIZA.AppBase;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.Undo;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Infrastucture;

namespace Module.JalleRix.Components.Inventory
{



    public class InvDetailCRUD : TreeCRUD
    {
        /// <summary>
        /// Null when the host Frame is not a FrameTreeInvDetail, so members that use it need that
        /// frame type.
        /// </summary>
        FrameTreeInvDetail frame
        {
            get { return Frame as FrameTreeInvDetail; }
        }

        public InvDetailDataCore _DataView
        {
            get
            {
                return GetComponent<InvDetailDataCore>();
            }
        }

        public ItemNode CreateGroup(ItemNode value = null)
        {
            return CreateGroup(_DataView.RootProject, value);
        }

        /// <summary>
        /// A null pNode inserts under RootProject; a null value builds a new default group row.
        /// </summary>
        public ItemNode CreateGroup(ItemNode pNode, ItemNode value)
        {
            var node = value ?? NewGroupRow();

            (pNode ?? _DataView.RootProject).InsertChild(node, -1);
            return base._Create(node) as ItemNode;
        }
        /// <summary>
        /// Shared by every instance and incremented before use in NewRow, so the first generated
        /// name ends in 2.
        /// </summary>
        static int i = 1;
        public override void CreateNode()
        {
            bool need;
            ItemNode parent;
            // need is true only when no group exists; parent is then null if the user declined the
            // prompt.
            TryCreateDefautlGroup(out need, out parent);

            //如果需要创建分组,而用户放弃创建时,后续代码不需要执行.
            if (need && parent == null)
                return;

            // Falls back to the focused node's parent, then to FousedInvGcXm.
            parent = parent ?? frame.FocusedNode?.Parent ?? frame.FousedInvGcXm;
            // Inserts just after the focused node; with no focused node the index is (0) + 1 = 1.
            var indx = (frame.FocusedNode?.IndexOf ?? 0) + 1;

            var node = NewRow();

            // Children of the root project are always groups, so a group row is used there
            // instead.
            if (parent == _DataView.RootProject)
                node = NewGroupRow();

            parent.InsertChild(node, indx);
            base._Create(node);

            if (frame.TreeViewEx.FocusedNode != null)
                frame.TreeViewEx.FocusedNode.ExpandAll();
        }

        public override void CreateChild(ItemNode parent, ItemNode value = null)
        {
            var node = value ?? NewRow();
            parent = parent ?? frame.FousedInvGcXm;
            parent.InsertChild(node, parent.Children.Count);
            base._Create(node);
        }

        /// <summary>
        /// Each node must already have its Parent set. Only the first insertion uses index; the
        /// rest pass -1. All inserts share one transaction on _DataView.Am, and the data source is
        /// refreshed only when something was added.
        /// </summary>
        public void Creates(IEnumerable<IItemViewModel> values, int index = -1)
        {
            var items = values.Cast<ItemNode>().ToList();
            using (Transaction.Create(_DataView.Am))
            {
                foreach (var node in items)
                {
                    node.Parent.InsertChild(node, index);
                    index = -1;
                    base._Create(node);
                }
            }

            if (items.Count > 0)
                Frame.DataSource.Refresh();
        }

        public void OrderUpByFrame(FrameViewCore Frame)
        {
            base._OrderUp(Frame);
        }

        public void OrderDownByFrame(FrameViewCore Frame)
        {
            base._OrderDown(Frame);
        }

        /// <summary>
        /// Returns -1 and deletes nothing if any node has the project MasterID; otherwise defers to
        /// the base removal.
        /// </summary>
        public override int Removes(IList<RollbackItem> value, bool showConfirm = true)
        {
            var nodes = value.Cast<ItemNode>();
            if (nodes.Any(n => n.ID == ZALRIZA.AppBase.DbCore.DbProject.MasterID))
            {
                Messagebox.MessageShow(string.Format("{0} 无法被删除。", nodes.First(n => n.ID == ZALRIZA.AppBase.DbCore.DbProject.MasterID).ItemValue<InvDetail>().Name), System.Windows.MessageBoxImage.Hand);
                return -1;
            }

            return base.Removes(value, showConfirm);
        }


        /// <summary>
        /// Counts the group rows in dbCache to decide whether to prompt.
        /// </summary>
        private void TryCreateDefautlGroup(out bool need, out ItemNode parent)
        {
            parent = null;
            if (Frame.DataView.dbCache.Items<InvDetail>(m => m.InvType == InvDetail.INVType.清单分组).Count() == 0)
            {
                need = true;
                if (Messagebox.MessageShow("您还没有创建清单分组.是否需要系统帮您创建一个？", System.Windows.MessageBoxImage.Question)
               == System.Windows.MessageBoxResult.Yes)
                    parent = CreateGroup(null);
            }
            else
            {
                need = false;
            }
        }

        /// <summary>
        /// 获取下一个可用的清单分组编号
        /// </summary>
        public int NextGroupItemNumber
        {
            get
            {
                // The next number is the largest numeric ItemNumber plus one, where non-numeric
                // values count as 0; e.g. "3", "x", "7" gives 8, and no groups at all gives 1.
                var items = Frame.DataView.dbCache.Items<InvDetail>(m => m.InvType == InvDetail.INVType.清单分组);
                if (items.Count() > 0)
                    return (from m in items
                            select int.TryParse(m.ItemNumber, out int s) ? s : 0).Max() + 1;
                else
                    return 1;
            }


        }


        /// <summary>
        /// 设置清单分组值.
        /// </summary>
        /// <param name="bbi"></param>
        /// <remarks>
        /// 这种实现方式应该属于后门级的设计实现.请注意这个函数用途,虽然可以借助dynamic实现.但不建议这么做.
        /// </remarks>
        public void SetINVTypes(dynamic bbi)
        {
            frame.SelectedItemTuble<InvDetail>()
                .ToList()
                .ForEach(m => SetINVType(m.Item1 as ItemNode, bbi));
        }


        /// <summary>
        /// The bbi.Tag.FieldName string picks the action. The two dialog cases use ShowDialog,
        /// which is modal, so the closing Update, EndEdit and refresh run only after that dialog
        /// closes.
        /// </summary>
        public void SetINVType(ItemNode node, dynamic bbi)
        {
            var row = node.ItemValue<InvDetail>();
            var Tag = (string)bbi.Tag.FieldName;
            node.BeginEdit();
            switch (Tag)
            {
                case "设置为清单分组":
                    {
                        var vm = new InvGroupChrooseViewModel(frame.DataView.dbCache) { InvGclxVisible = Visibility.Visible, InvJATypeVisible = Visibility.Visible };
                        var form = new EditPanel(new InvGroupChroose { DataContext = vm }) { Caption = "清单分组属性设置" };
                        form.CreateRCmd("应用", res =>
                                {
                                    // Nothing changes unless both the category and the group type
                                    // were chosen.
                                    if (!vm.HasSelectInvJAType || !vm.HasSelectInvGclx)
                                        return;

                                    node.BeginEdit();
                                    // A node not at level 2 is first moved to the end of the
                                    // root's first child.
                                    if (node.NodeLevel != 2)
                                        node.MoveTo(node.Root.Children[0],node.Root.Children[0].Children.Count);

                                    node.SetValue(() => row.InvType, InvDetail.INVType.清单分组)
                                    .SetValue(() => row.JianAnFeiLei, vm.SelectInvJAType)
                                    .SetValue(() => row.GroupType, vm.SelectInvGclx);
                                    Update(node);
                                    // Refreshes the group list so the new group appears there.
                                    frame.InvGroup.DataSource.Refresh();
                                    res.Close();
                                });
                        form.CreateRCmd("关闭", res => res.Close());
                        form.ToForm(400, 320, System.Windows.ResizeMode.NoResize, System.Windows.WindowStartupLocation.CenterScreen).ShowDialog();
                    }
                    break;
                case "取消分组":
                    node.SetValue(() => row.InvType, InvDetail.INVType.流水项);
                    break;
                case "当前分组合并至":
                    {
                        // The candidates are every other group's name; the name cannot be typed
                        // in.
                        var vm = new InvGroupChrooseViewModel(frame.DataView.dbCache)
                        {
                            InvGroupVisible = Visibility.Visible,
                            HowToMergVisible = Visibility.Visible,
                            InvGroupItems = frame.DataView.dbCache.Items<InvDetail>(m => m.InvType == InvDetail.INVType.清单分组 && m.ID != row.ID).Select(m => m.Name),
                            CanInputInvGroup = false
                        };
                        var form = new EditPanel(new InvGroupChroose { DataContext = vm }) { Caption = string.Format("将{0}合并至选择", row.Name) };
                        form.CreateRCmd("应用", res =>
                            {
                                if (!vm.HasGroup)
                                    return;

                                // The target is matched by its name among the other groups, and
                                // its tree node is then looked up by ID in MapDataBuffer.
                                var target = frame.DataView.dbCache
                                .Items<InvDetail>(m => m.InvType == InvDetail.INVType.清单分组 && m.Name == vm.InvGroupSelectValue && m.ID != row.ID)
                                .First();
                                var parent = node.MapDataBuffer[target.ID];

                                // "All children" moves each child to the end of the target, saves
                                // them and removes this node without confirmation. Otherwise the
                                // node itself moves under the target and becomes an ordinary flow
                                // item with its GroupType cleared.
                                if (vm.HowToMerg == InvGroupChrooseViewModel.MergType.全部子项)
                                {
                                    var children = node.Children.ToList();
                                    children.ForEach(m => m.MoveTo(parent, parent.Children.Count));
                                    Updates(children.Cast<RollbackItem>().ToList());
                                    Remove(node, false, true);
                                }
                                else
                                {
                                    node.MoveTo(parent,parent.Children.Count);
                                    node.SetValue(() => row.InvType, InvDetail.INVType.流水项).SetValue(() => row.GroupType, (string)null);
                                }

                                res.Close();
                            });
                        form.CreateRCmd("关闭", res => res.Close());
                        form.ToForm(400, 320, System.Windows.ResizeMode.NoResize, System.Windows.WindowStartupLocation.CenterScreen).ShowDialog();
                    }
                    break;
                // Any other tag is taken as the group type itself. An existing JianAnFeiLei is
                // kept; otherwise it is derived from the tag, e.g. a tag containing "安装" with a
                // null category gives "安装", and any other tag gives "建筑".
                default:
                    node.SetValue(() => row.InvType, InvDetail.INVType.清单分组)
                        .SetValue(() => row.GroupType, Tag)
                        .SetValue(() => row.JianAnFeiLei, row.JianAnFeiLei ?? (Tag.Contains("安装") ? "安装" : "建筑"));
                    break;
            }
            Update(node);
            node.EndEdit();
            frame.Refresh();
        }


        protected override ItemNode NewRow()
        {
            // The default row has a counter-numbered placeholder name, a fresh GUID-based ID,
            // formula "*1" and an amount of 1.
            var row = new InvDetail()
            {
                Name = "请输入名称" + (++i),
                ID = GenerateCode.GuidMumber,
                ChangeFormula = "*1",
                Amount = decimal.One
            };
            return _DataView.CreateItem(row) as ItemNode;
        }

        public ItemNode NewGroupRow(string name = null)
        {
            return NewGroupRow("建筑工程", name);
        }

        /// <summary>
        /// The group number comes from NextGroupItemNumber when the row is built, so groups made
        /// one after another get rising numbers only once earlier ones are in dbCache.
        /// </summary>
        public ItemNode NewGroupRow(string GroupType, string name = null)
        {

            var row = new InvDetail()
            {
                Name = name ?? "建筑工程",
                ID = GenerateCode.GuidMumber,
                GroupType = GroupType,
                Print = "不打印",
                JianAnFeiLei = "建筑",
                GongChengYiMin = "工程部分",
                InvType = InvDetail.INVType.清单分组,
                ItemNumber = NextGroupItemNumber.ToString()
            };
            return _DataView.CreateItem(row) as ItemNode;
        }
    }
}
