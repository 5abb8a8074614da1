/*
 * Detail CRUD in which create and replace both go through the ChroseRcj picker, scoped to the
 * assort focused in the master grid. With no row given, the picker adds rows and hides codes the
 * assort already holds. With a row given, it opens a single-select search on that row's name,
 * removes the row once a choice is confirmed, and inserts the picks with the old row's amount,
 * order and formula. Removal and inserts happen inside one Transaction on Am.
 */
using Module.JalleRix.Common;
using Module.JalleRix.Components.Chrose;
using Prism.Commands;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.Undo;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Assort
{
    public class ProjAssortDetailCRUD : GridCRUD
    {
        private ProjAssortDetailGridFrame _Frame => Frame as ProjAssortDetailGridFrame;

        private ProjAssort ParentAssort => _Frame._ProjAssortFrame.FocusedValue;

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // The create button opens the picker instead of adding a blank row.
            this.DataBar.UICreateCommand = new DelegateCommand(() => {
                OpenChroseRcj();
            });

            this.DataBar.UIPastCommand = new DelegateCommand(() => {
                CopyPastManager.Past_ProjAssortDetail(this._Frame, _Frame._ProjAssortFrame.FocusedValue);
            });

        }

        protected override RollbackItem _Create(object value = null)
        {
            return base._Create(value);
        }
        public void OpenChroseRcj(RollbackItem foucsedFoundItem = null)
        {
            // Without a focused master assort there is nothing to attach rows to, so the method
            // returns.
            if (ParentAssort == null)
                return;

            ProjAssortDetail invFoundItem = foucsedFoundItem?.ItemValue<ProjAssortDetail>();
            using (ChroseRcjViewmodel vm = VmUnityFactor.NewChroseRcj) {
                var _this = this;
                var filterData = CreateFd(foucsedFoundItem);

                bool b = false;
                using (var ts = Transaction.Create(DataView.Am, false)) {
                    if (invFoundItem != null) {
                        b = vm.OpenChroseRcj(filterData.mMMSA, filter: filterData, singleSel: true, replaceName: invFoundItem.Name);
                        if (b) {
                            // The old row is removed only after the picker is confirmed;
                            // cancelling leaves it in place.
                            _this.Remove(foucsedFoundItem, false);
                        }
                    }
                    else {
                        b = vm.OpenChroseRcj(filterData.mMMSA, filter: filterData, singleSel: true);
                    }

                    if (b) {
                        // Picker results are mapped into new detail rows, and each row is linked
                        // to the focused assort.
                        var chroseData = this._Frame.dbProject.Map<List<ProjAssortDetail>>(vm.ChroseData);
                        chroseData.ForEach(m => {
                            m.ASS_Assort_ID = this.ParentAssort.ID;
                            // Rows inherit the replaced row's values, e.g. replacing a row with
                            // FAmount 2.5 and ODR 3 gives every pick 2.5 and 3; a plain add gives
                            // 0, 0 and a null formula.
                            m.FAmount = invFoundItem?.FAmount ?? 0;
                            m.ODR = invFoundItem?.ODR ?? 0;
                            m.ChangeFormula = invFoundItem?.ChangeFormula;
                        });
                        // Every mapped row is wrapped as a DataView item and all of them are
                        // created in one call.
                        _this.Creates(chroseData.Select(m => DataView.CreateItem(m) as RollbackItem).ToList());
                    }
                }
            }
        }

        private PageParama.FilterData CreateFd(RollbackItem foucsedFoundItem = null)
        {
            ProjAssortDetail foucsedFoundRow = foucsedFoundItem?.ItemValue<ProjAssortDetail>();
            PageParama.FilterData filterData = new PageParama.FilterData();

            ZALRIZA.AppBase.Common.MMMSA DefaultMMMSA = ZALRIZA.AppBase.Common.MMMSA.clF;   //默認打開 人材機
            // With no row the picker opens on clF; otherwise the category comes from the row's
            // DetailCode.
            ZALRIZA.AppBase.Common.MMMSA mMMSA = foucsedFoundRow == null ? DefaultMMMSA : ZALRIZA.AppBase.Common.CommonUnit.GetRowMMMSA(foucsedFoundRow.DetailCode);

            if (foucsedFoundRow == null)
            {
                // This is a deferred query over the parent's details, so it is evaluated when the
                // filter reads it.
                filterData.NotInIds = this.ParentAssort.ProjAssortDetail.Select(m => m.DetailCode);
            }
            else
            {
                filterData.SerachStr = foucsedFoundRow.Name;
            }

            filterData.mMMSA = mMMSA;
            return filterData;
        }


    }
}
