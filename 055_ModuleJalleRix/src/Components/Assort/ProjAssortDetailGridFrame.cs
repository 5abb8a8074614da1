/*
 * Detail grid that shows only the rows of the assort focused in the master grid, ordered by ODR.
 * When the master focus changes, it renumbers ODR by DetailCode, refreshes and refocuses. The Name
 * column button runs the toolbar's replace command, and a zero Price is marked for input.
 */
using System.Linq;
using Prism.Regions;
using Prism.Unity;
using Unity;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using System.Windows;
using DevExpress.Xpf.Grid;
using Module.JalleRix.Components.Universal.FlyoutConter;
using AlriVik.Frame.Controls;
using System.Windows.Controls;
using System.ComponentModel;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using MahApps.Metro.IconPacks;
using ZY;
using Module.JalleRix.Common;
using AlriVik.Frame.EditForm;
using Prism.Mvvm;
using Prism.Commands;
using ZALRIZA.Undo;

namespace Module.JalleRix.Components.Assort
{
    public class ProjAssortDetailGridFrame : FrameGridViewModel<ProjAssortDetail>
    {
        private ToolBarAssortDetail _bar => ToolBar as ToolBarAssortDetail;

        /// <summary>
        /// 父关联
        /// </summary>
        public ProjAssortGridFrame _ProjAssortFrame { get; set; }

        public ProjAssortDetailGridFrame(DbDataCore dataView) : base(dataView)
        {


        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // The predicate reads FocusedValue each time it is evaluated; with no focus it
            // compares against null, so only rows whose ASS_Assort_ID is null match.
            DataSource.SetItemFilter<ProjAssortDetail>(m => m.ASS_Assort_ID == this._ProjAssortFrame.FocusedValue?.ID);
            DataSource.SetItemSort<ProjAssortDetail>(m => m.ODR, nameof(ProjAssortDetail.ODR), ListSortDirection.Ascending);

            //定额子目
            this.GridControl.ColumnEditSettings<ButtonEditSettings>("Name").DefaultButtonClick += (s, e) => {
                // btn_ReplaceRCJ is assigned in the toolbar's ComponentInit and opens the picker
                // for the focused row.
                this._bar.btn_ReplaceRCJ.Execute();
            };

            //明细飞出
            FlyoutFactor.UseFlyoutCore(this);

            //配合比 选中改动时 重新计算 ODR
            _ProjAssortFrame.SubscribeListeners<RollbackItem>(() => _ProjAssortFrame.FocusedRow, e => {
                // Renumbering happens before Refresh so that the ODR sort sees the new values.
                setODR();
                DataSource.Refresh();
                this.SetFocused();
            });

            //未修改时 单价 用红色提醒
            GridFormat.FormatNeedInput(this.GridControl, nameof(ProjAssortDetail.Price), $@"{nameof(ProjAssortDetail.Price)}==0");
        }

        /// <summary>
        /// Numbers the filtered rows from 0 in DetailCode order, e.g. codes C, A, B get ODR 2, 0,
        /// 1.
        /// </summary>
        void setODR()
        {
            var rows = (from rcjRow in DataSource.SourceFilterCollection.Cast<RollbackItem>().Select(m => m.ItemValue<ProjAssortDetail>()).ToList()
                        orderby rcjRow.DetailCode, rcjRow.DetailCode
                        select rcjRow).ToList();

            for (int i = 0; i < rows.Count; i++)
                rows[i].ODR = i;
        }

    }
}
