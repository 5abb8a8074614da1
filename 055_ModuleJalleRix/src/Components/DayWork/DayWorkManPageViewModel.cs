/*
 * Lets users manage day-work resource rows (RcjDayWork) in a grid and reprices them when the
 * day-work coefficients change. The page view model builds a coefficient page on first use. Once
 * composition completes, it gives that page a command that recalculates every cached RcjDayWork,
 * updates the project's calculation range and refreshes the grid. The grid view model sets column
 * formatting and sorting, and adds rows picked in a resource-selection dialog. The CRUD class
 * fills defaults for new rows and calculates each one as it is created.
 */
using ZALRIZA.AppBase;
using Module.JalleRix.Common;
using Module.JalleRix.Components.DayWork;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Infrastucture.Interface;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Common.Calculate;
using Unity;
using ZALRIZA.AppBase.Common.Core;
using ZALRIZA.AppBase.Common;
using Module.JalleRix.Components.Chrose;
using static Module.JalleRix.Components.Chrose.PageParama;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.DayWork
{
    public class DayWorkManPageViewModel : PageViewModel
    {


        /// <summary>
        /// Resolved on each access; the as-cast yields null if the registered frame is of another
        /// type.
        /// </summary>
        public RcjDayWorkFrameGrid VmRcjDayWork => VmUnity.Instance.RcjDayWorkFrame as RcjDayWorkFrameGrid;


        private DayWorkModulusPageViewModel _VmRcjDayWorkConfig;
        /// <summary>
        /// 费用设置
        /// </summary>
        public DayWorkModulusPageViewModel VmRcjDayWorkConfig
        {
            get
            {
                // Built on first access and then cached, so the constructor's handler and the
                // page's own event handler work on the same instance.
                return _VmRcjDayWorkConfig ?? (_VmRcjDayWorkConfig = Container.PConfigFactorCombin<DayWorkModulusPageViewModel>());
            }
        }

        public DayWorkManPageViewModel(IUnityContainer Container) : base(Container)
        {
            // Until composition completes, the coefficient page has no command, so edits made
            // before then do not trigger recalculation.
            CombinComplete += (s, e) =>
            {
                VmRcjDayWorkConfig.ApplayArgsCommand = new DelegateCommand(
                    () =>
                    {
                        UseDayWorkModule();
                    });
            };
        }

        /// <summary>
        /// 根据公式重新计算价格
        /// </summary>
        void UseDayWorkModule()
        {
            // Each cached row is recalculated first, then the whole set goes to
            // UpdateCalculateRange, then the grid refreshes so the new values are shown.
            foreach (RcjDayWork rcjdayWork in dbProject.dbCache.Items<RcjDayWork>())
            {
                dbProject.Calculates.CALL_DayWork(rcjdayWork);
            }
            dbProject.UpdateCalculateRange(dbProject.dbCache.Items<RcjDayWork>(), null);


            VmRcjDayWork.DataSource.Refresh();
        }

    }

    public class RcjDayWorkFrameGrid : FrameGridViewModel<RcjDayWork>
    {

        /// <summary>
        /// Null when the view's database is not a DbProject.
        /// </summary>
        public ZALRIZA.AppBase.DbCore.DbProject dbProject => DataView.DbBase as ZALRIZA.AppBase.DbCore.DbProject;

        public ToolBarDayWork _Bar => ToolBar as ToolBarDayWork;


        public RcjDayWorkFrameGrid(DbDataCore dataView) : base(dataView)
        {
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // Conditional formatting is added for the Amount and ChangeFormula columns.
            this.GridControl.AddFormatConitionto("Amount");
            this.GridControl.AddFormatConitionto("ChangeFormula");

            // The GljType ascending sort is registered before the ID descending sort.
            DataSource.SetItemSort<RcjDayWork>(m => m.GljType, "GljType", System.ComponentModel.ListSortDirection.Ascending);
            DataSource.SetItemSort<RcjDayWork>(m => m.ID ,"ID" ,System.ComponentModel.ListSortDirection.Descending);

        }

        public void OpenChroseRcj()
        {
            using (var ChroseRcj = VmUnityFactor.NewChroseRcj)
            {
                Action<IDialog> Action = (dia) =>
                 {
                     // Runs on confirmation: chosen items are mapped to RcjDayWork rows, wrapped
                     // as rollback items of this view and created in one batch.
                     var datas = dbProject.Map<List<RcjDayWork>>(ChroseRcj.ChroseData.ToList()).Select(m => DataView.CreateItem(m) as RollbackItem).ToList();
                     CRUD.Creates(datas);
                 };

                // IDs already present in the view are passed as NotInIds, together with the
                // resource kind RCJ, both in the filter and as the dialog's mode.
                var _FilterData = new FilterData() { NotInIds = DataView.ValueTo<RcjDayWork>().Select(m => m.ID), mMMSA = MMMSA.RCJ };
                ChroseRcj.OpenChroseRcj(_FilterData.mMMSA, Action, _FilterData);
            }
        }


    }

    public class RcjDayWorkCRUD : GridCRUD
    {

        private RcjDayWorkFrameGrid FrameGrid => Frame as RcjDayWorkFrameGrid;
        protected override RollbackItem _Create(object value = null)
        {
            // With no value given, a new row gets a generated code, change formula "1" and a
            // placeholder name.
            value = value ?? new RcjDayWork() { ID = NewCode(), ChangeFormula="1", Name= "请输入名称"};

            var item = base._Create(value);

            // Calculated right after creation so the new row's amounts are filled before it is
            // returned.
            FrameGrid.dbProject.Calculates.CALL_DayWork(item.Value as RcjDayWork);
            return item;
        }

        public string NewCode()
        {
            string _Mark = "UDY";
            // Only cached IDs whose first character is "U" are passed to NumberCode; its result is
            // appended to the prefix "UDY".
            var ids = FrameGrid.dbProject.dbCache.Items<RcjDayWork>().Where(m => m.ID.Substring(0, 1) == "U").Select(m => m.ID);
            return _Mark + GenerateCode.NumberCode(ids);
        }
    }

}
