/*
 * Lists the project's machines (RcjMachine) sorted by ID, over a SourceGridView built on
 * DataView.DataBuffer. OpenChroseRcj_AddByFound opens a machine chooser that hides machines
 * already listed. Chosen codes not yet cached as RcjMachine are mapped to new models, given their
 * cached detail rows, and created through MachineCRUD. The grid is refreshed after the chooser is
 * disposed.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Unity;
using Module.JalleRix.Common;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Common.Core;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Frame.EditForm;
using AlriVik.Frame;
using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Machine
{
    public class MachineGridFrame : FrameGridViewModel<RcjMachine>
    {
        public new ZALRIZA.AppBase.DbCore.DbProject dbProject => DataView.DbBase as ZALRIZA.AppBase.DbCore.DbProject;
        public ToolBarMachine _Bar => ToolBar as ToolBarMachine;
        /// <summary>
        /// Looked up through GetComponent on every access rather than stored.
        /// </summary>
        MachineCRUD Crud => this.GetComponent<MachineCRUD>();

        public MachineGridFrame(DbDataCore dataView) : base(dataView)
        {
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            Config.Caption = "人材机-机械";

            IndicatorMessage = "无数据，用到的机械数据软件会自动添加\r补充数据请点击「从定额库补充」按钮！";
            SelectionMode = MultiSelectMode.Row;
            GridControl.View.ShowFilterPanelMode = ShowFilterPanelMode.Never;

            //排序
            DataSource.SetItemSort<RcjMachine>((m) => m.ID, "ID", System.ComponentModel.ListSortDirection.Ascending);
            DataSource.Refresh();
        }
        /// <summary>
        /// Built once on first access and reused.
        /// </summary>
        public override SourceCollection<object>.SourceView DataSource => _DataSource ?? (_DataSource = new SourceGridView(DataView.DataBuffer, this));

        public void OpenChroseRcj_AddByFound()
        {
            using (var ChroseRcj = VmUnityFactor.NewChroseRcj)
            {
                ChroseRcj.ConvertUnitPrice = true;

                // Passed to OpenChroseRcj as a callback that receives the dialog and reads the
                // chooser's current ChroseData.
                Action<IDialog> opneding = (dia) =>
                {
                    // Skips codes already cached as machines, so an existing machine is not
                    // created twice.
                    var chrose_list = ChroseRcj.ChroseData.Where(m => !DataView.dbCache.ItemKeys<RcjMachine>().Contains(m.Code));
                    var newModals = dbProject.Map<List<RcjMachine>>(chrose_list.AsQueryable()).ToList();
                    if (newModals.Count > 0)
                    {
                        // The assignment inside the anonymous object attaches the cached detail
                        // rows for each new machine's ID to that model; only the model itself goes
                        // on to CreateItem.
                        var newrows = newModals.Select(f => new { f, ProjMachineDetail = f.ProjMachineDetail = DataView.dbCache.Items<RcjMachineDetail>(m1 => m1.RCJ_Machine_ID == f.ID).ToList() })
                            .Select(a => DataView.CreateItem(a.f) as RollbackItem).ToList();
                        Crud.Creates(newrows);
                    }
                };

                // Hides machines already shown in this grid from the chooser.
                var filter = new Chrose.PageParama.FilterData() { NotInIds = DataSource.Cast<RollbackItem>().Select(m => m.ItemValue<RcjMachine>().ID) };
                ChroseRcj.OpenChroseRcj(MMMSA.Machine, opneding, filter: filter);

                ChroseRcj.VmMachine.TableViewEx.ShowSearchPanelCloseButton = false;
                ChroseRcj.VmMachine.ToolBar.Bar.Visibility = Visibility.Collapsed;
                ChroseRcj.VmMachine.TableViewEx.ShowSearchPanel(true);
            }
            // Runs after the using block so the grid reflects any rows created by the callback.
            DataSource.Refresh();
        }
    }
}
