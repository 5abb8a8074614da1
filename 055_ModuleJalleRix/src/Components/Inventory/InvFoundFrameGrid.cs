/*
 * A master-detail grid lists InvFound rows tied to the parent frame's focused record and shows
 * their InvFoundItem rows as detail. A change of focus in the parent is debounced, then the master
 * list is reloaded, its focus is cleared and the composite price analysis is loaded. A change of
 * focus in the master renumbers ODR on the detail rows, then reloads and unfocuses the detail.
 * OpenChroseRcj uses CreateFd to build a chooser filter, then either replaces one detail item or
 * adds new ones inside a transaction on the shared Am.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// 清单定额组件
    /// </summary>
    public class InvFoundFrameGrid : MasterDetailFrame<ZALRIZA.AppBase.Model.WandH.InvFound, ZALRIZA.AppBase.Model.WandH.InvFoundItem>
    {
        /// <summary>
        /// Set by the constructor; its focused value filters the master rows and its focus changes
        /// drive the master reload.
        /// </summary>
        public FrameTreeInvDetail ParentFrame { get; set; }
        public FrameViewCore FInvFormula { get; set; }
        public FrameViewCore FFoundFormula { get; set; }
        /// <summary>
        /// One instance serves every parent focus event, so a burst of focus changes collapses into
        /// a single reload.
        /// </summary>
        AlriVik.Frame.DebounceDispatcher _DebounceDispatcher = new AlriVik.Frame.DebounceDispatcher();
        public InvFoundFrameGrid(FrameTreeInvDetail ParentFrame)
            : base(new GridDataCore<ZALRIZA.AppBase.Model.WandH.InvFound>("清单定额"), new GridDataCore<ZALRIZA.AppBase.Model.WandH.InvFoundItem>("定额明细"))
        {
            this.ParentFrame = ParentFrame;
            // The master, both formula frames and the transaction in OpenChroseRcj all use the
            // same Am object as the parent.
            this.DataView.Am = ParentFrame.DataView.Am;
        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // Automatic detail reloading is turned off because the FocusedRow subscription below
            // reloads the detail itself, after renumbering ODR.
            UseFocusedChangedRefreshDeailSource = false;
            FrameDetail.UseComponent(new InvFoundItemBar(base.Container) { FrameGridInvFound = this },new GridCRUD(), base.Container);
            FInvFormula = new Common.FeeFormulaFrame(new ZALRIZA.AppBase.DataView.TreeDataCore<ZALRIZA.AppBase.Common.Calculate.FeeFormula>("清单综合单价分析", false)).UseComponent(new Components.FetchFee.ToolBarCalculateTree(base.Container), base.Container);
            FFoundFormula =  new Common.FeeFormulaFrame(new ZALRIZA.AppBase.DataView.TreeDataCore<ZALRIZA.AppBase.Common.Calculate.FeeFormula>("清单定额单价分析", false)).UseComponent(new Components.FetchFee.ToolBarCalculateTree(base.Container), base.Container);
            FInvFormula.DataView.Am = ParentFrame.DataView.Am;
            FFoundFormula.DataView.Am = ParentFrame.DataView.Am;
            // Clicking the button in the Name column runs the toolbar's replace command.
            FrameDetail.GridControl.ColumnEditSettings<DevExpress.Xpf.Editors.Settings.ButtonEditSettings>("Name").DefaultButtonClick += (s, e) => (FrameDetail.ToolBar as InvFoundItemBar).btn_ReplaceRCJ.Execute();
            // The lambda is evaluated on each refresh; if the parent has no focused value, rows
            // are compared against a null ID.
            this.DataSource.SetItemFilter<ZALRIZA.AppBase.Model.WandH.InvFound>(m => m.INV_Detail_ID == ParentFrame.FocusedValue?.ID);
            // Detail rows are sorted by GljType and ODR; setODR assigns ODR in GljType order, so
            // both keys agree.
            FrameDetail.DataSource.SetItemSort<ZALRIZA.AppBase.Model.WandH.InvFoundItem>(m => m.GljType, "GljType", ListSortDirection.Ascending);
            FrameDetail.DataSource.SetItemSort<ZALRIZA.AppBase.Model.WandH.InvFoundItem>(m => m.ODR, "ODR", ListSortDirection.Ascending);
            FrameDetail.DataSource.SetItemFilter<ZALRIZA.AppBase.Model.WandH.InvFoundItem>(m => m.INV_Found_ID == FocusedRow?.ItemValue<ZALRIZA.AppBase.Model.WandH.InvFound>().ID);
            // Only the last focus change within 300 ms triggers a reload. The master focus is
            // cleared so no stale detail stays selected.
            ParentFrame.Subscribe(m => m.FocusedRow, e=> 
            {
                _DebounceDispatcher.Debounce(300, parm =>
                {
                    this.DataSource.Refresh();
                    this.SetFocused(null);
                    FInvFormula.Load(ParentFrame.FocusedRow);
                }, null);
            });   
            ((ParentFrame.ToolBar) as InvDetailBar)._InvFoundCRUD = CRUD as InvFoundCRUD;
            Subscribe(m => m.FocusedRow, m =>
            {
                // ODR is renumbered before the refresh so the ODR sort sees the new values.
                setODR();
                FrameDetail.DataSource.Refresh();
                FrameDetail.SetFocused(null);
            });
            GridControl.AddFormatConitionto("Amount");
            FrameDetail.GridControl.FormatNeedInput("Price", "Price==0");
            FrameDetail.GridControl.AddFormatIcon("BY", "Name", AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(MahApps.Metro.IconPacks.PackIconMaterialKind.Delete), "Contains([DetailCode], 'BY')");
            FrameDetail.GridControl.AddFormatIcon("Teams", "Name", AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(MahApps.Metro.IconPacks.PackIconMaterialKind.Delete), "IsTeams = True");
            FrameDetail.GridControl.AddFormatIcon("混凝土砂浆", "Name", AlriVik.Resource.MetroIconPackExtension.ToBitmapSource(MahApps.Metro.IconPacks.PackIconMaterialKind.Delete), "[Name]== '混凝土' OR [Name]== '砂浆'");

            FrameDetail.TableViewEx.ShowingEditor += (s, e) =>
            {
                // LimitPrice can be edited only on Material or Manual rows; for any other category
                // the editor is cancelled.
                if(e.Column.FieldName == "LimitPrice")
                {
                    var rowMMMSA = ZALRIZA.AppBase.Common.CommonUnit.GetRowMMMSA(FrameDetail.FocusedValue.DetailCode);
                    e.Cancel = rowMMMSA != ZALRIZA.AppBase.Common.MMMSA.Material && rowMMMSA != ZALRIZA.AppBase.Common.MMMSA.Manual;
                }
            };
            Module.JalleRix.Components.Universal.FlyoutConter.FlyoutFactor.UseFlyoutCore(FrameDetail);
            Common.FormatConitiontos.LimitPricet_InvSemiDetail(FrameDetail.GridControl);
        }
        /// <summary>
        /// Renumbers ODR from 0 over the rows that pass the filter, ordered by GljType then
        /// DetailCode. For example, rows (1,"B"), (1,"A"), (2,"C") get ODR 1, 0 and 2.
        /// </summary>
        private void setODR()
        {
            var source = FrameDetail.DataSource.SourceFilterCollection.Cast<AlriVik.Frame.Common.RollbackItem>().Select(m => m.ItemValue<ZALRIZA.AppBase.Model.WandH.InvFoundItem>()).ToList()
              .OrderBy(m => m.GljType).ThenBy(m => m.DetailCode).ToList();
            for (int i = 0; i < source.Count; i++)
            {
                source[i].ODR = i;
            }
        }
        public void FFoundFormulaContent()
        {
            // The page view model's View is cast to InvManPage to reach its dock manager and
            // tabbed group.
            var _DockManager = (Common.VmUnity.Instance.InvManPageViewModel.View as InvManPage);
            Untity.AddTabelGroupItem("FFoundFormula", _DockManager.DockManager, _DockManager.tabbedGroup1, FFoundFormula.Content, $"「{FocusedValue.Name}」的单价分析");
            FFoundFormula.Load(FocusedRow);
        }
        /// <summary>
        /// With no item, the category is MachineAndMan and the focused row's existing DetailCodes
        /// are excluded. A Device item searches by the text before its first space, so "Pump 50"
        /// becomes "Pump". A Material item named 混凝土 or 砂浆 switches the category to Assort.
        /// </summary>
        Components.Chrose.PageParama.FilterData CreateFd(AlriVik.Frame.Common.RollbackItem foucsedFoundItem = null )
        {
            var itemDataCore = foucsedFoundItem?.ItemValue<ZALRIZA.AppBase.Model.WandH.InvFoundItem>();
            Components.Chrose.PageParama.FilterData filterData = new Chrose.PageParama.FilterData();
            ZALRIZA.AppBase.Common.MMMSA mMMSA = ZALRIZA.AppBase.Common.MMMSA.MachineAndMan;
            mMMSA = itemDataCore == null ? mMMSA : ZALRIZA.AppBase.Common.CommonUnit.GetRowMMMSA(itemDataCore.DetailCode);
            if (itemDataCore != null)
            {
                if (mMMSA == ZALRIZA.AppBase.Common.MMMSA.Device)
                {
                    var name = itemDataCore.Name.Contains(" ") ? itemDataCore.Name.Substring(0, itemDataCore.Name.IndexOf(" ")) : itemDataCore.Name;
                    filterData.SerachStr = name;
                }
                else if (mMMSA == ZALRIZA.AppBase.Common.MMMSA.Material && (itemDataCore.Name == "混凝土" || itemDataCore.Name == "砂浆"))
                {
                    mMMSA = ZALRIZA.AppBase.Common.MMMSA.Assort;
                }
            }
            else
            {
                filterData.NotInIds = FocusedValue.Childs.Select(m => m.DetailCode);
            }

            filterData.mMMSA = mMMSA;
            return filterData;
        }

        /// <summary>
        /// With an item, the chooser is seeded with its name, and on success the old item is
        /// removed. The new items inherit its FAmount, ODR and ChangeFormula. Without an item, the
        /// new rows are added with FAmount 0, ODR 0 and no formula.
        /// </summary>
        public void OpenChroseRcj(AlriVik.Frame.Common.RollbackItem foucsedFoundItem = null)
        {
            ZALRIZA.AppBase.Model.WandH.InvFoundItem itemDataCore = foucsedFoundItem?.ItemValue<ZALRIZA.AppBase.Model.WandH.InvFoundItem>();
            using (var viewModels = Common.VmUnityFactor.NewChroseRcj)
            {
                var crud = (this.FrameDetail.CRUD as GridCRUD);
                var filterData = CreateFd( foucsedFoundItem);
                bool isSuccess = false;
                // The removal and the creation share one transaction, so they form a single unit
                // on Am.
                using (ZALRIZA.Undo.Transaction.Create(this.DataView.Am))
                {
                    if(itemDataCore!=null)
                    {
                        isSuccess = viewModels.OpenChroseRcj(filterData.mMMSA, null, filterData, true, itemDataCore.Name);
                        if (isSuccess)
                        {
                            crud.Remove(foucsedFoundItem, false, true);
                        }
                    }
                    else
                    {
                        isSuccess = viewModels.OpenChroseRcj(filterData.mMMSA, null, filterData, true, "");
                    }
                  
                    
                    if (isSuccess)
                    {
                        // Converts the chooser's selection into InvFoundItem records, each linked
                        // below to the focused master row.
                        var chrose = dbProject.Map<List<ZALRIZA.AppBase.Model.WandH.InvFoundItem>>(viewModels.ChroseData);
                        chrose.ForEach(m =>
                        {
                            m.INV_Found_ID = this.FocusedRow.ItemValue<ZALRIZA.AppBase.Model.WandH.InvFound>().ID;
                            m.FAmount = itemDataCore?.FAmount ?? 0;
                            m.ODR = itemDataCore?.ODR ?? 0;
                            m.ChangeFormula = itemDataCore?.ChangeFormula;
                        }); 
                        List<AlriVik.Frame.Common.RollbackItem> itemViewModels = chrose.Select(m => this.FrameDetail.DataView.CreateItem(m)).Cast<AlriVik.Frame.Common.RollbackItem>().ToList();
                        crud.Creates(itemViewModels);
                        // The first new row is focused so the replacement or addition is visible
                        // at once.
                        this.FrameDetail.SetFocused(itemViewModels.First());
                    }
                    // Returning inside the using blocks still disposes the transaction and the
                    // view model.
                    return;
                }
            }
        }
    }
}
