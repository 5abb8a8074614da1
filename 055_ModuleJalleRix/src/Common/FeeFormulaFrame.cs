/*
 * Shows a tree of fee formulas for whatever master item is loaded. Load remembers the item, clears
 * the data buffer and, for a non-null item, fills it with formulas chosen by the type of the
 * item's Value before expanding all nodes; Refresh replays the remembered item. ComponentInit
 * fills the FreeBase column choices from the cache and attaches the fee formula flyout.
 */
using ZALRIZA.AppBase.Model;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Module.JalleRix.Components.Universal.FlyoutConter;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Common;
using AlriVik.Resource;

namespace Module.JalleRix.Common
{
    /// <summary>
    /// 费用公式
    /// </summary>
    public class FeeFormulaFrame : FrameTreeViewModel<FeeFormula>
    {
        private object _load = null;

        /// <summary>
        /// Reads as null when DataView is not a TreeDataCore&lt;FeeFormula&gt;.
        /// </summary>
        TreeDataCore<FeeFormula> _DataView => DataView as TreeDataCore<FeeFormula>;
        public FeeFormulaFrame(DbDataCore dataView) : base(dataView)
        {

        }


        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);


            TreeViewEx.AutoExpandAllNodes = true;

            ModuleUnity.Bind_FreeBase_Column_ItemsSource(GridControl, DataView.dbCache);
            FlyoutFactor.UseFlyoutFeeFormula(this);
        }

        public override void Refresh()
        {
            // Nothing is reloaded, and base.Refresh is skipped, until Load has received a non-null
            // item.
            if (_load is null)
            {
                return;
            }

            Load(_load);
            base.Refresh();
        }
        public override void Load(object load, bool showWaitBox = false)
        {

            Console.WriteLine("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
            // The argument is stored even when null, so a later Refresh sees null and does
            // nothing.
            _load = load;

            DataView.DataBuffer.Clear();
            if (load is null)
            {
                return;
            }

            // A non-null load must be an IItemViewModel, since getItems reads marster.Value
            // directly.
            var source = getItems(load as IItemViewModel);

            _DataView.LoadBuffer(source);

            GridControl.ExpandAllNodes();
        }

        private IEnumerable<FeeFormula> getItems(IItemViewModel marster)
        {

            IEnumerable<FeeFormula> items = Enumerable.Empty<FeeFormula>();
            // InvDetail and SemiUnivalent values read their stored formulas from the cache by
            // their ID, SemFound and InvFound compute them through CalculateData.InvCalculateView,
            // and any other Value yields an empty sequence.
            switch (marster.Value)
            {
                case InvDetail invDetail:
                    string invDetailID = (marster.Value as InvDetail).ID;
                    items = DataView.dbCache.ItemRange(typeof(FeeFormula).FullName, invDetailID).Cast<FeeFormula>().ToList();
                    break;
                case SemiUnivalent semiUnivalent:
                    string semiUnivalentID = (marster.Value as SemiUnivalent).ID;
                    items = DataView.dbCache.ItemRange(typeof(FeeFormula).FullName, semiUnivalentID).Cast<FeeFormula>().ToList();
                    break;
                case SemFound jb:
                    items = jb.CalculateData.InvCalculateView();
                    break;
                case InvFound wj:
                    items = wj.CalculateData.InvCalculateView();

                    break;
            }

            return items;
        }
    }
}
