/*
 * Hooks grid and tree editors so that, when an editor opens in one chosen column, the focused
 * row's code is mapped through DbProjectMapView.GetMapRow to a resource row and a flyout for that
 * resource opens at the editor. The public methods differ in the view type, the column and how
 * they get the code, and the private UseFlyoutCore builds the caption and picks the flyout class
 * by DataType. Each opening builds a new flyout item.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Editors.Flyout;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using Module.JalleRix.Common;
using Module.JalleRix.Components.FlyoutConter;
using Unity;
using ZALRIZA.AppBase.Common;
using AlriVik.Frame.Common;
using System.Windows;
using System.Windows.Controls;
using ZALRIZA.AppBase.DataView;
using System.ComponentModel;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.FrameCore.Controls;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Model;
using Newtonsoft.Json;
using AlriVik.Frame.Controls;

namespace Module.JalleRix.Components.Universal.FlyoutConter
{
    public class FlyoutFactor
    {
        protected ProjectBase ProjectBase => ProjectBase.Instance;
        /// <summary>
        /// Container handed to every flyout item, so that the base constructor can resolve the
        /// shell.
        /// </summary>
        static IUnityContainer _Container => ModelFactory.StaticContainer;
        /// <summary>
        /// The grid's view must be a TableViewEx; the handler is added on each call, so hooking the
        /// same frame twice opens two flyouts per editor.
        /// </summary>
        public static void UseFlyoutCore(FrameViewCore tableView)
        {
            (tableView.GridControl.View as TableViewEx).ShownEditor += (s, e) =>
            {
                if (e.Column.FieldName != "DetailCode") return;
                // The editor just shown becomes the placement target of the flyout.
                var Target = (FrameworkElement)e.Editor;
                RCJAUnionlView rcjaItem = null;

                // Five row types carry a DetailCode; any other focused row leaves rcjaItem null,
                // and nothing is shown.
                if (tableView.FocusedRow.Value is InvFoundItem invFound)
                    rcjaItem = DbProjectMapView.GetMapRow(ProjectBase.Instance.DbProject, invFound.DetailCode);
                else if (tableView.FocusedRow.Value is RcjMachineDetail mScarp)
                    rcjaItem = DbProjectMapView.GetMapRow(ProjectBase.Instance.DbProject, mScarp.DetailCode);
                else if (tableView.FocusedRow.Value is DfsMachine dmScarp)
                    rcjaItem = DbProjectMapView.GetMapRow(ProjectBase.Instance.DbProject, dmScarp.DetailCode);
                else if (tableView.FocusedRow.Value is ProjAssortDetail asd)
                    rcjaItem = DbProjectMapView.GetMapRow(ProjectBase.Instance.DbProject, asd.DetailCode);
                else if (tableView.FocusedRow.Value is SemFoundItem sfd)
                    rcjaItem = DbProjectMapView.GetMapRow(ProjectBase.Instance.DbProject, sfd.DetailCode);

                UseFlyoutCore(Target, rcjaItem);
            };
        }




        public static void UseFlyoutCoreRcjMaterial(FrameViewCore tableView)
        {
            (tableView.GridControl.View as TableViewEx).ShownEditor += (s, e) =>
            {
                // Only the ID column of material rows named 电, 风 or 水 is mapped; other materials
                // and non-material rows show nothing.
                if (e.Column.FieldName != "ID") return;
                var Target = (FrameworkElement)e.Editor;

                RCJAUnionlView rcjaItem = null;
                var cFocus = tableView.FocusedRow.Value as RcjMaterial;

                if (cFocus != null)
                    if (cFocus.Name == "电")
                        rcjaItem = DbProjectMapView.GetMapRow(ProjectBase.Instance.DbProject, cFocus.ID);
                    else if (cFocus.Name == "风")
                        rcjaItem = DbProjectMapView.GetMapRow(ProjectBase.Instance.DbProject, cFocus.ID);
                    else if (cFocus.Name == "水")
                        rcjaItem = DbProjectMapView.GetMapRow(ProjectBase.Instance.DbProject, cFocus.ID);

                UseFlyoutCore(Target, rcjaItem);
            };
        }

        public static void UseFlyoutFeeFormula(FrameViewCore tableView)
        {
            (tableView.GridControl.View as TreeViewEx).ShownEditor += (s, e) =>
            {
                // Name column of a TreeViewEx: a formula whose RcjCode maps to a resource opens
                // that resource's flyout, and otherwise a fee formula flyout opens, keyed by the
                // formula's ID with no caption.
                if (e.Column.FieldName != "Name") return;
                var Target = (FrameworkElement)e.Editor;
                FeeFormula formula = tableView.FocusedRow.Value as FeeFormula;
                RCJAUnionlView rcjaItem = DbProjectMapView.GetMapRow(ProjectBase.Instance.DbProject, formula.RcjCode);
                if (rcjaItem != null)
                {
                    UseFlyoutCore(Target, rcjaItem);
                    return;
                }
                new FlyoutItemFeeFormula(_Container).Show(Target, formula.ID, null);
            };
        }


        /// <summary>
        /// A null row, from an unmapped code, opens nothing.
        /// </summary>
        static void UseFlyoutCore(FrameworkElement Target, RCJAUnionlView row)
        {
            if (row == null) return;
            // The caption holds the code, name, unit, price and limit price, plus the difference,
            // which is shown as 0 when LimitPrice is 0: Price 12.5 and LimitPrice 10 give 2.5,
            // while LimitPrice 0 gives 0, not 12.5.
            string name = $"引用：{row.ID} {row.Name} {row.Unit}" +
          $" 单价：{row.Price} 限价：{row.LimitPrice}" +
          $"  价差：{(row.Price - row.LimitPrice == row.Price ? decimal.Zero : row.Price - row.LimitPrice)}";
            string id = row.ID;
            // DataType picks the flyout class, and DataType values without a case open nothing.
            switch (row.DataType)
            {
                case MMMSA.MachineMan:
                    new FlyoutItemMachine(_Container).Show(Target, id, name);
                    break;
                case MMMSA.Material:
                    // Materials named 电, 风 and 水 open the station flyout for Electric, Wind and
                    // Water, and other materials open the plain material flyout.
                    if (row.Name == "电")
                    {
                        new FlyoutItemMaterialDFS(_Container, MMMSA.Electric).Show(Target, id, name);
                        return;
                    }
                    else if (row.Name == "风")
                    {
                        new FlyoutItemMaterialDFS(_Container, MMMSA.Wind).Show(Target, id, name);
                        return;
                    }
                    else if (row.Name == "水")
                    {
                        new FlyoutItemMaterialDFS(_Container, MMMSA.Water).Show(Target, id, name);
                        return;
                    }
                    new FlyoutItemMaterial(_Container).Show(Target, id, name);
                    break;
                case MMMSA.Manual:
                    new FlyoutItemRcjManual(_Container).Show(Target, id, name);
                    break;
                case MMMSA.BasePrice:
                    new FlyoutItemRcjBasePrice(_Container).Show(Target, id, name);
                    break;
                case MMMSA.Assort:
                    new FlyoutItemAssort(_Container).Show(Target, id, name);
                    break;

                case MMMSA.Semi:
                    new FlyoutItemSemi(_Container).Show(Target, id, name);
                    break;
            }
        }
    }
}
