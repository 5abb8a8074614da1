/*
 * Shows the component rows (RcjMachineDetail) of whichever machine is focused in a linked
 * MachineGridFrame, and handles adding and creating rows. The grid filters to the focused
 * machine's ID and refreshes when that focus changes, so _MachineFrame must be assigned before
 * ComponentInit runs. MachineDetailCRUD adds components through a chooser dialog. It rejects
 * choices that would make two machines contain each other, creates the rows as one batch, then
 * recalculates the parent machine. MachineCRUD gives new machine rows a placeholder name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;

using Module.JalleRix.Components.Universal.FlyoutConter;

using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase.FrameCore;
using Unity;
using System.Windows;
using Module.JalleRix.Common;
using ZALRIZA.AppBase.Model.WandH;
using System.Linq.Expressions;
using static Module.JalleRix.Components.Chrose.PageParama;

namespace Module.JalleRix.Components.Machine
{
    public class MachineDetailGridFrame: FrameGridViewModel<RcjMachineDetail>
    {
        public new ZALRIZA.AppBase.DbCore.DbProject dbProject => DataView.DbBase as ZALRIZA.AppBase.DbCore.DbProject;
        public MachineGridFrame _MachineFrame { get; set; }
        public MachineDetailGridFrame(DbDataCore dataView) : base(dataView)
        {
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // The filter reads the current focused machine each time it is evaluated; with nothing
            // focused it compares against null.
            DataSource.SetItemFilter<RcjMachineDetail>((m) => m.RCJ_Machine_ID == _MachineFrame.FocusedValue?.ID);
            DataSource.SetItemSort<RcjMachineDetail>((m) => m.DataType, "DataType", System.ComponentModel.ListSortDirection.Ascending);
            DataSource.SetItemSort<RcjMachineDetail>((m) => m.DetailCode, "DetailCode", System.ComponentModel.ListSortDirection.Ascending);

            // Re-running the filter when the master grid's focused row changes is what swaps the
            // detail list to the newly focused machine.
            _MachineFrame.SubscribeListeners<RollbackItem>(() => _MachineFrame.FocusedRow, (e) =>
            {
                DataSource.Refresh();
            });

            this.SubscribeListeners<RollbackItem>(() => FocusedRow, (e) =>
            {
            });
            // Marks Price cells as needing input when Price is 0.
            GridFormat.FormatNeedInput(GridControl, "Price", "Price==0");
            Module.JalleRix.Common.FormatConitiontos.LimitPricet(GridControl);
            FlyoutFactor.UseFlyoutCore(this);
        }
    }

    public class MachineDetailCRUD : GridCRUD
    {
        private MachineDetailGridFrame _Frame => Frame as MachineDetailGridFrame;
        /// <summary>
        /// Null when no machine is focused; the add path dereferences its ID.
        /// </summary>
        RcjMachine ParentMachine => _Frame._MachineFrame.FocusedValue;
        public override void Create(object value = null)
        {
            // A supplied value is created directly; with no value, rows come from the chooser
            // dialog instead.
            if (value != null)
            {
                base.Create(value);
            }
            else
            {
                OpenChroseRcj_NewMachineDetail();
            }
        }

        void OpenChroseRcj_NewMachineDetail()
        {
            using (var ChroseRcj = VmUnityFactor.NewChroseRcj)
            {
                // Hides codes already listed under this machine and the machine's own ID, so it
                // cannot be picked as its own component.
                FilterData filter = new FilterData
                {
                    NotInIds = _Frame.DataSource.Cast<RollbackItem>().Select(m => m.ItemValue<RcjMachineDetail>().DetailCode)
                        .Concat(new[] { ParentMachine.ID })
                };
                if (ChroseRcj.OpenChroseRcj(MMMSA.Machine,filter: filter))
                {
                    var newrows = NewMachineDetail(ChroseRcj.ChroseData.ToList());
                    var item_codes = newrows.Select(m=>m.DetailCode).ToArray();
                    // Finds a cached detail row showing that a chosen machine already contains the
                    // parent. Example: parent M1 and chosen M2, where M2 has a detail with
                    // DetailCode M1; adding M2 to M1 would form a loop.
                    var FCode = DataView.dbCache.Items<RcjMachineDetail>().Where(f => f.DetailCode == ParentMachine.ID && item_codes.Contains(f.RCJ_Machine_ID)).FirstOrDefault();
                    // Covers the direct case where a chosen code equals the parent's ID.
                    var FCode2 = DataView.dbCache.Items<RcjMachine>().Where(f => item_codes.Contains(f.ID) && f.ID == ParentMachine.ID).FirstOrDefault();
                    if (FCode != null || FCode2 != null)
                    {
                        string zcode = FCode?.Name ?? FCode2?.Name;
                        // Uses the owning machine's name from the first check, or the chosen
                        // machine's own name when only the second check matched.
                        string dcode = DataView.dbCache.Item<RcjMachine>(FCode?.RCJ_Machine_ID)?.Name ?? FCode2.Name;
                        AlriVik.Frame.Controls.Messagebox.MessageShow(zcode + "和" + dcode + "间循环引用！", System.Windows.MessageBoxImage.Error);
                        return;
                    }
                    // Each model is wrapped by DataView.CreateItem and the whole selection is
                    // added in one Creates call.
                    Creates(newrows.Select(m => DataView.CreateItem(m) as RollbackItem).ToList());
                    // Runs after the rows exist so the parent machine's calculated values include
                    // its new components.
                    ZALRIZA.AppBase.DbCore.DbProjectUpdate.UpdateCalculateItem(_Frame.dbProject, ParentMachine);
                }
            }

        }

        List<RcjMachineDetail> NewMachineDetail(List<ChroseData> ls_ChroseData)
        {
            return ls_ChroseData.Select(m =>
            {
                RcjMachineDetail detail = new RcjMachineDetail();
                detail.RCJ_Machine_ID = ParentMachine.ID;
                detail.DetailCode = m.Code;
                detail.Unit = m.Unit;
                detail.Name = m.Name;
                detail.Price = m.Price;
                detail.LimitPrice = m.LimitPrice;
                // New components start with zero amounts and prices, formula "1" and ODR 0; Price
                // and LimitPrice come from the chosen entry.
                detail.FAmount = 0;
                detail.ChangeFormula = "1";
                detail.SubAmount = 0;
                detail.SubPrice = 0;
                detail.PriceType = GetMachinePriceType(m.TableType);
                detail.Memo = m.Memo;
                detail.ODR = 0;
                return detail;
            }).ToList();

        }

        /// <summary>
        /// Maps the chooser table type to PriceType: Manual and Material give 2, Assistant gives 1,
        /// and Machine or any other value gives 0.
        /// </summary>
        public static int GetMachinePriceType(MMMSA ma)
        {
            switch (ma)
            {
                case MMMSA.Manual: return 2;
                case MMMSA.Material: return 2;
                case MMMSA.Machine: return 0;
                case MMMSA.Assistant: return 1;
                default: return 0;
            }
        }
    }
    public class MachineCRUD : GridCRUD
    {
        protected override RollbackItem NewRow()
        {
            var modal = new RcjMachine { Name = "请输入名称" };

            return ModalToIitem(modal);
        }
    }
}
