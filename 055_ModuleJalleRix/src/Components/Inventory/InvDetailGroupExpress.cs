/*
 * Applies a command picked from a toolbar item to an inventory tree node and its row, with all of
 * it inside a BeginEdit/EndEdit pair on the node. The command text is read from bbi.Tag.FieldName.
 * Two labels open a modal dialog, and that dialog's apply handler moves or re-types nodes and
 * writes them through frame.CRUD. Any other label turns the row into a group and uses the label as
 * its group type.
 */
using DevExpress.Xpf.Bars;
using MahApps.Metro.IconPacks;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Frame.EditForm;

namespace Module.JalleRix.Components.Inventory
{
    public static class InvDetailGroupExpress
    {

        /// <summary>
        /// bbi is dynamic, so Tag.FieldName is resolved at runtime and a missing member throws
        /// RuntimeBinderException.
        /// </summary>
        public static void SetINVTypeStaic1(FrameTreeInvDetail frame, InvDetail row, ItemNode node, dynamic bbi)
        {
            string opt = bbi.Tag.FieldName;
            // The edit opened here is closed after the switch, and that happens only once
            // ShowDialog returns, because the dialogs are modal.
            node.BeginEdit();
            switch (opt)
            {
                case "设置为清单分组":
                    {
                        var vm = new InvGroupChrooseViewModel(frame.DataView.dbCache);
                        vm.InvJATypeVisible = vm.InvGclxVisible = System.Windows.Visibility.Visible;
                        var ep = new EditPanel(new InvGroupChroose { DataContext = vm });
                        ep.Caption = "清单分组属性设置";
                        ep.CreateRCmd("应用", res =>
                        {
                            // Apply does nothing and leaves the dialog open until both a
                            // classification and a group kind are chosen.
                            if (vm.HasSelectInvJAType == false || vm.HasSelectInvGclx == false)
                            {
                                return;
                            }
                            node.BeginEdit();
                            // A node whose NodeLevel is not 2 is first moved to the end of the
                            // children of the root's first child.
                            if (node.NodeLevel != 2)
                                node.MoveTo(node.Root.Children[0], node.Root.Children[0].Children.Count);
                            node.SetValue(() => row.InvType, InvDetail.INVType.Group)
                                .SetValue(() => row.JianAnFeiLei, vm.SelectInvJAType)
                                .SetValue(() => row.GroupType, vm.SelectInvGclx)
                                ;
                            frame.CRUD.Update(node);
                            // The group list's data source is refreshed so the newly marked group
                            // appears in it.
                            frame.InvGroup.DataSource.Refresh();
                            node.EndEdit();
                            res.Close();
                        })
                        .CreateRCmd("关闭", res => res.Close());

                        ep.ToForm(400, 320, System.Windows.ResizeMode.NoResize, System.Windows.WindowStartupLocation.CenterScreen).ShowDialog();
                    }
                    break;
                case "当前分组合并至":
                    {
                        var vm = new InvGroupChrooseViewModel(frame.DataView.dbCache);
                        vm.InvGroupVisible = vm.HowToMergVisible = System.Windows.Visibility.Visible;
                        // The current row is left out of the choices, so a group cannot be merged
                        // into itself.
                        vm.InvGroupItems = frame.DataView.dbCache
                            .Items<InvDetail>(m => m.InvType == InvDetail.INVType.Group && m.ID != row.ID)
                            .Select(m => m.Name)
                            ;
                        vm.CanInputInvGroup = false;
                        var ep = new EditPanel(new InvGroupChroose { DataContext = vm });
                        ep.Caption = $"将{row.Name}合并至选择";
                        ep.CreateRCmd("应用", res =>
                        {
                            if (vm.HasGroup == false)
                                return;
                            // Targets are matched by name, so when two groups share a name the
                            // first match is used.
                            var dest = frame.DataView.dbCache.Items<InvDetail>(m => m.InvType == InvDetail.INVType.Group && m.ID != row.ID && m.Name == vm.InvGroupSelectValue).First();
                            // MapDataBuffer maps a row ID to its tree node, which then becomes the
                            // new parent.
                            var newParent = node.MapDataBuffer[dest.ID];

                            // When HowToMerg is 0, the children move to the end of the target and
                            // the emptied group is removed; otherwise the group itself becomes the
                            // target's last child, typed Table, with its GroupType cleared.
                            if (vm.HowToMerg == 0)
                            {
                                // The children are copied to a list first, because each MoveTo
                                // changes node.Children.
                                var clds = node.Children.ToList();
                                clds.ForEach(m => m.MoveTo(newParent, newParent.Children.Count));
                                frame.CRUD.Updates(clds.Cast<RollbackItem>().ToList());
                                frame.CRUD.Remove(node, false, true);
                            }
                            else
                            {
                                node.MoveTo(newParent, newParent.Children.Count);
                                node.SetValue(() => row.InvType, InvDetail.INVType.Table)
                                    .SetValue(() => row.GroupType, null)
                                    ;
                            }
                            res.Close();
                        })
                        .CreateRCmd("关闭", res => res.Close());
                        ep.ToForm(400, 320, System.Windows.ResizeMode.NoResize, System.Windows.WindowStartupLocation.CenterScreen).ShowDialog();
                    }
                    break;
                default:
                    // An existing JianAnFeiLei is kept. If it is null, it becomes "安装" when opt
                    // contains "安装" and "建筑" otherwise, so for example opt "…安装" gives "安装".
                    node.SetValue(() => row.InvType, InvDetail.INVType.Group)
                        .SetValue(() => row.GroupType, opt)
                        .SetValue(() => row.JianAnFeiLei, row.JianAnFeiLei ?? (opt.Contains("安装") ? "安装" : "建筑"))
                        ;
                    break;
            }

            node.EndEdit();
        }

    }
}
