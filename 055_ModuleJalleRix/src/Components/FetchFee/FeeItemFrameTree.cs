/*
 * Shows the fee items that belong to one Fee in a tree grid, and lets the user edit ratios and
 * formulas and renumber item codes. ShowDialog takes the shared instance from VmUnity and sets
 * Fee, which reloads the tree buffer from the cache. It then shows the tree in a modal panel.
 * ComponentInit wires the Ratio and Formula columns, sorts by ODR and filters by the current Fee's
 * ID. The Fee setter and that filter therefore both depend on Fee. CustomizeItemNumber recodes the
 * items of every Fee in the project, then refreshes, recalculates and saves the code scheme.
 */
using DevExpress.Xpf.Grid.TreeList;
using DevExpress.Xpf.Layout.Core;
using Prism.Commands;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.EditForm;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using ZALRIZA.AppBase.DbCore;
using Module.JalleRix.Common;
using AlriVik.Frame.Controls;
using System;
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.Common;

namespace Module.JalleRix.Components.FetchFee
{
    public class FeeItemFrameTree : FrameTreeViewModel<FeeItem>
    {
        public DbProject dbProject => DataView.DbBase as DbProject;
        private TreeDataCore<FeeItem> _DataView => DataView as TreeDataCore<FeeItem>;
        /// <summary>
        /// The result is true only when the focused item's unit is "%" and no cached FeeTemplateMid
        /// has the same name. With no focused item the first test is false, and &amp;&amp; skips
        /// the name lookup.
        /// </summary>
        public bool CanAddFeeTemRate1 => FocusedValue?.Unit == "%" && DataView.dbCache.Items<FeeTemplateMid>().Any(m => m.Name == FocusedValue.Name) == false;
        public Fee Fee
        {
            get => _Fee;
            set
            {
                _Fee = value;
                // DeferRefresh holds the view refresh until the using block ends, so clearing and
                // reloading the buffer cause a single refresh.
                using (DataSource.SourceView.DeferRefresh())
                {
                    // Items come from the cache, not from the filtered view, so the buffer gets
                    // every item of the new fee. For example, ODR values 3, 1, 2 load as 1, 2, 3.
                    var items = _DataView.dbCache.Items<FeeItem>().Where(m => m.Fee_ID == Fee.ID).Select(item => item).OrderBy(m => m.ODR).ToList();
                    _DataView.DataBuffer.Clear();
                    _DataView.LoadBuffer(items);
                }
                // Nodes are expanded after the deferred refresh has run, so the newly loaded items
                // are present.
                GridControl.ExpandAllNodes(); DataView.Am.Clear();
            }
        }
        Fee _Fee;

        public FeeItemFrameTree(DbDataCore dataView) : base(dataView)
        {
        }

        public System.Action SynchronizeAction { get; set; }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            GridControl.Bind_FreeBase_Column_ItemsSource(DataView.dbCache);
            GridControl.AddFormatConitionto("Ratio");
            // Ratio editing is cancelled unless the focused item's unit is "%". This is the same
            // unit test that CanAddFeeTemRate1 uses.
            TreeViewEx.ShowingEditor += (s, e) => { if (e.Column.FieldName == "Ratio") e.Cancel = FocusedValue?.Unit != "%"; };
            GridControl.ColumnEditSettings<DevExpress.Xpf.Editors.Settings.ButtonEditSettings>("Formula").DefaultButtonClick += (s, e) => { ExpressionEditorFactor.FeeExpress(Container, Fee, FocusedValue); DataSource.SourceView.Refresh(); };
            DataSource.SourceView.SetItemSort<FeeItem>(m => m.ODR, "ODR");
            // The filter reads Fee each time the view refreshes, so after the Fee setter runs only
            // the new fee's items pass. Before any Fee is set, Fee?.ID is null.
            DataSource.SourceView.SetItemFilter<FeeItem>(m => m.Fee_ID == Fee?.ID);
        }
        public static void ShowDialog(Fee fee, DelegateCommand Synchronize)
        {
            // Every call reuses the one instance held by VmUnity, so Fee and SynchronizeAction are
            // overwritten on each open.
            FeeItemFrameTree content = VmUnity.Instance.FeeItemFrame;
            var dialog = new EditPanel(content.Content) { Caption = fee.Name };
            // Fee is assigned before ShowDialog so the tree is already loaded when the modal panel
            // appears.
            content.Fee = fee;
            content.SynchronizeAction = () => { Synchronize.Execute(); };
            dialog.CreateRCmd("关闭", (dia) => dia.Close());
            dialog.ToForm(700, 1200, ResizeMode.CanResize).ShowDialog(); ;
        }
        public override void Refresh()
        {
            DataSource.SourceView.Refresh();
        }

        public void CustomizeItemNumber()
        {
            CustomizeItemNumber customizeItemNumber = new CustomizeItemNumber(0, dbProject.PConfig.FeeItemCodeParma);
            var dialog = new EditPanel(customizeItemNumber) { Caption = "" };
            dialog.CreateRCmd("应用", (dia) => {
                // Recoding covers every Fee in the project, not only the one shown in this tree.
                foreach (var fee_fee in dbProject.dbCache.Items<Fee>())
                {
                    var fee_fee_item = dbProject.dbCache.Items<FeeItem>().Where(m => m.Fee_ID == fee_fee.ID);
                    // 项目一级编码列表
                    LevelCodeGenerate.UseCode<FeeItem>(customizeItemNumber.LevelCode.CodeSource, fee_fee_item, (current, previous, cedit) =>
                    {
                        // 自动编码.
                        current.Code = cedit.NewCode(previous?.Code, current.Code);
                    });
                }
                DataSource.SourceView.Refresh();
                // The recalculation and the saving of the code source under "FeeItemCodes" both
                // run after all items are recoded.
                dbProject.Calculates.InvDetail_ALL();
                dbProject.SaveConfig(customizeItemNumber.LevelCode.CodeSource, "FeeItemCodes");
                dia.Close();
            });
            dialog.CreateRCmd("关闭", (dia) => dia.Close());
            dialog.ToForm(700, 550, ResizeMode.NoResize).ShowDialog();

        }
    }
}
