/*
 * Adds a drop-down import button that copies the active worksheet into the inventory tree. Each
 * opening rebuilds the menu: a custom entry that opens a group-chooser dialog, plus one entry per
 * cached component-type InvDetail. Both routes settle on a target ItemNode and create it first
 * when the cache lacks it. Import then parses the sheet, rejects empty data or doubly mapped
 * columns, and hands the new nodes to a callback that either appends them or turns each into a
 * group.
 */
using DevExpress.Spreadsheet.Export;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Unity;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Interface;
using AlriVik.Resource;

namespace Module.JalleRix.Components.Inventory.Import
{
    public class PopupMenuButton
    {
        /// <summary>
        /// /物资编码维护页
        /// </summary>
        private FrameTreeInvDetail Frame;
        /// <summary>
        /// 库存管理方式导入。
        /// </summary>
        private InventoryImportViewModel Excel;
        public DropDownButton PopuButtonMain;
        /// <summary>
        /// 对象关系管理的导入弹出菜单
        /// </summary>
        public PopupMenu Popu;
        private BarButtonItem _btnCostum;
        /// <summary>
        /// Read on each use, so it follows whatever CRUD the frame holds at that moment.
        /// </summary>
        private InvDetailCRUD crud { get { return Frame._CRUD; } }
        public PopupMenuButton(FrameTreeInvDetail vm, InventoryImportViewModel excel)
        {
            PopuButtonMain = new DropDownButton() { Content = "导入到..." };
            Popu = new PopupMenu();
            _btnCostum = new BarButtonItem();
            _btnCostum.Content = "自定义...";
            Frame = vm;
            Excel = excel;
            _btnCostum.ItemClick += (s, e) => {
                doCustom();
            };
            PopuButtonMain.PopupContent = Popu;
            Init();
        }
        public void Init()
        {
            // Items are cleared and rebuilt on every opening, so the list matches the cache at
            // that moment, with the custom entry kept first.
            Popu.Opening += (s, e) =>
            {
                Popu.Items.Clear();
                Popu.Items.Add(_btnCostum);
                Frame.DataView.dbCache.Items<InvDetail>(m => m.InvType == InvDetail.INVType.组成部件)
                 .ToList()
                 .ForEach(m => {
                     create_btnitme(string.Format("导入到: {0}", m.Name), m);
                 });
            };

        }
        private void create_btnitme(string caption,InvDetail inv)
        {
            var btn = new BarButtonItem();
            btn.Content = caption;
            btn.Tag = inv;
            btn.ItemClick += (s, e) => {
                doBtnItemClick(s);
            };
            Popu.Items.Add(btn);
        }
        private void doCustom()
        {
            // Set inside the apply command and read after the modal dialog returns. It stays null
            // if the dialog is closed without applying or if validation fails.
            ItemNode parent = null;
            var dialog = new InvGroupChrooseViewModel(Frame.DataView.dbCache)
            {
                CanInputInvGroup = true,
                ItemNumberVisible=System.Windows.Visibility.Visible,
                InvGroupVisible = System.Windows.Visibility.Visible,
                InvJATypeVisible = System.Windows.Visibility.Visible,
                InvGclxVisible = System.Windows.Visibility.Visible,
                ImportTypeVisible = System.Windows.Visibility.Visible
            };
            // Prefilled with the next free group item number from the CRUD.
            dialog.ItemNumber = crud.NextGroupItemNumber.ToString();
            EditPanel chroseGroup = new EditPanel(new InvGroupChroose() { DataContext = dialog })
            {
                Caption = "自定义导入"
            };
            chroseGroup.CreateRCmd("应用", (res) =>
            {
                // Inventory imports need a group (with a message), plus HasSelectInvJAType and
                // HasSelectInvGclx (failing silently). Other import types only need a group.
                if(dialog.ImportType== InvGroupChrooseViewModel.EnumImportType.Inv)
                {
                    if (!dialog.HasGroup)
                    {
                        Messagebox.MessageShow("请选择或输入一个分组！",System.Windows.MessageBoxImage.Hand);
                        return;
                    }
                    if (!dialog.HasSelectInvJAType) return;
                    if (!dialog.HasSelectInvGclx) return;
                }
                else if (!dialog.HasGroup) return;
                var invdetail= dialog.Chrose();
                // Only wraps the chosen value as a node. It is stored later by CreateGroup if the
                // cache lacks it.
                parent = Frame.DataView.CreateItem(invdetail) as ItemNode;
                res.Close();
            });
            chroseGroup.CreateRCmd("关闭", (res) =>
            {
                res.Close();
            });
            chroseGroup.ToForm(400, 320).ShowDialog();
            if (dialog.ImportType== InvGroupChrooseViewModel.EnumImportType.Inv)
            {
                if (parent == null) return;
                // A group missing from the cache is created before rows are added under it.
                if(Frame.DataView.dbCache.Item<InvDetail>(parent.ItemValue<InvDetail>().ID)==null)
                {
                    crud.CreateGroup(parent);
                }
                Import(parent);
            }
            else
            {
                if (parent == null) return;
                // This branch goes on only when the chosen node is the root project.
                if (parent.ID != crud._DataView.RootProject.ID) return;
                // Each imported row is stamped with fixed classification values and InvType 组成部件,
                // then created as a group instead of a plain detail.
                Import(parent, (rows) =>
                {
                    rows.ForEach(m => {
                        var right = m.ItemValue<InvDetail>();
                        right.JianAnFeiLei = "建筑";
                        right.GongChengYiMin = "工程部分";
                        right.InvType = InvDetail.INVType.组成部件;
                        crud.CreateGroup(m);
                    });
                });
            }

        }
        //新增的按钮事件处理器
        private void doBtnItemClick(object sender)
        {
            InvDetail entity = ((BarButtonItem)sender).Tag as InvDetail;
            ItemNode group = null;
            // Looks up the node for the tagged entity. No match means no import.
            Frame.DataView.TryFind<ItemNode>(entity, out group);
            if (group == null) return;
            if (Frame.DataView.dbCache.Item<InvDetail>(group.ItemValue<InvDetail>().ID) == null)
            {
                crud.CreateGroup(group);
            }
            Import(group);
        }
        public void Import(ItemNode parent)
        {
            Import(parent, (rows) =>
            {
                // The default import appends all rows through Creates, passing -1.
                crud.Creates(rows, -1);
            });
        }
        /// <summary>
        /// 导入到分组中。
        /// </summary>
        public void Import(ItemNode parent, Action<List<ItemNode>> doImport)
        {
            try
            {
                // The sheet's used range becomes a DataTable, with its first row taken as column
                // headers.
                var detailrange = Excel.Spreadsheet.ActiveWorksheet.GetDataRange();
                var rawData = Excel.Spreadsheet.ActiveWorksheet.CreateDataTable(detailrange, true);
                DataTableExporter exporter = Excel.Spreadsheet.ActiveWorksheet.CreateDataTableExporter(detailrange, rawData, false);
                // Conversion errors are written to the console and skipped, so one bad cell does
                // not stop the export.
                exporter.CellValueConversionError += (s, e) => {
                    Console.WriteLine(e);
                    e.Action = DataTableExporterAction.Continue;
                };
                exporter.Export();
                // A parent whose Value is not an InvDetail throws on group.ID, which ends in the
                // catch's message.
                InvDetail group = parent.Value as InvDetail;
                // Rows are built for the group's ID, then passed through SetIdPid before the empty
                // check.
                var detail = Excel.ImportRes(rawData, group.ID);
                Excel.SetIdPid(detail);
                if (detail.Count == 0)
                {
                    Messagebox.MessageShow("请选择需要导入的数据", System.Windows.MessageBoxImage.Hand);
                    return;
                }
                // Template mapping check: blank and 不导入 entries are ignored, and the rest are
                // grouped by their text. For example, two columns both mapped to the same field
                // form a group of two, and the import stops and names that field.
                var allrange = Excel.ImportRowTempleRange.Select(m => m.Value).Where(m => !string.IsNullOrEmpty(m.TextValue)).Where(m => m.TextValue != "不导入").GroupBy(m => m.TextValue);
                if (allrange.Any(m => m.ToArray().Length >= 2))
                {
                    var errindex = allrange.Where(m => m.ToArray().Length >= 2).Select(m => m.Key);
                    Messagebox.MessageShow(string.Join(",", errindex.ToArray()) + "对应了多个导入列，请调整后！", System.Windows.MessageBoxImage.Hand);
                    return;
                }
                // The wait box is shown only after all checks pass.
                this.Frame.Container.Resolve<IWaitBoxProvider>().Show(Excel.VmFactor.View);

                // Each parsed row is wrapped as a tree node before the callback decides how it is
                // stored.
                doImport.Invoke(detail.Select(m => Frame.DataView.CreateItem(m) as ItemNode).ToList());
                Frame.GridControl.ExpandAllNodes();
                this.Frame.Container.Resolve<IWaitBoxProvider>().Close();
                Messagebox.MessageShow(string.Format("共导入{0}条", detail.Count), System.Windows.MessageBoxImage.Asterisk);

            }
            catch (Exception ex)
            {
                this.Frame.Container.Resolve<IWaitBoxProvider>().Close();
                Messagebox.MessageShow(ex.Message, System.Windows.MessageBoxImage.Hand);
            }
            finally {
                // Runs on every exit, including the early returns, so the wait box is closed
                // whatever path is taken.
                this.Frame.Container.Resolve<IWaitBoxProvider>().Close();
            }
        }
    }
}
