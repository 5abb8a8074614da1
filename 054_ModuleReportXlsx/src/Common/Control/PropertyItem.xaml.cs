/*
 * Code-behind for one property-grid row. It fills the flag combo with PropertFlag values. When the
 * icon is clicked on a row whose value is a PropertyValueFormat, it opens a modal field-tree
 * dialog over that format's type, and double-clicks in the tree append field conditions to the
 * value editor.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using MahApps.Metro.IconPacks;
using Module.ReportXlsx.Common.Data;
using Module.ReportXlsx.Components.Configuration;
using System.Linq;
using System.Windows.Controls;
using ZALRIZA.AppBase.Model.Report;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Common;

namespace Module.ReportXlsx.Common.Control
{
    /// <summary>
    /// PropertyItem.xaml 的交互逻辑
    /// </summary>
    public partial class PropertyItem : UserControl
    {
        public PropertyItem()
        {
            InitializeComponent();
            // Each enum member becomes a code/name item, cast to object for the combo's
            // ItemsSource.
            flag_cmb.ItemsSource = EnumUtil.EnumToEnumCodeName(typeof(PropertFlag)).Cast<object>().ToList();
        }

        private void PackIconMaterial_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var pmb = DataContext as PropertyMetaBase;
            var v = pmb.Value;
            var format = v as PropertyValueFormat;
            // Rows whose value is not a PropertyValueFormat ignore the click.
            if (format != null)
                using (var _ReportFieldTree = VmUnityFactor.Instance.NewReportFieldTree)
                {
                    var _vm = _ReportFieldTree;
                   var f=  ReportSourceManater.creat_by_modelProperties(format.TypeMetaType, Name);
                    
                    _vm.SetDataSource(f);
                    _vm.ViewTree.ExpandAllNodes();
                    _vm.ViewTree.RowDoubleClick += (s, ee) =>
                    {
                        // A field name with no matching property on the type leaves ftype null,
                        // which falls through to the non-string form.
                        var ftype = format.TypeMetaType.GetProperty(_vm.FocusedRow.Name);
                        string flgson = ftype?.PropertyType==typeof(string)? "=\"{0}\"" : "={0}" ;

                        // Each double-click appends to the editor. For example, editor "A" plus
                        // int field Qty gives A&&Qty={0}, and string field Title gives
                        // A&&Title="{0}". The {0} stays literal because flgson is added after
                        // formatting.
                        ed_value.EditValue = string.Format("{0}&&{1}", ed_value.EditValue?.ToString(), _vm.FocusedRow.Name)+ flgson;
                    };
                    var panel = new EditPanel(_vm.VmFactor.View) { Caption = pmb.DisplayName };
                    panel.CreateRCmd("关闭", dia =>
                    {
                        dia.Close();
                    });
                    // ShowDialog blocks until Close is called, so the using block disposes the
                    // tree only after the dialog ends.
                    panel.ToForm(650, 300, System.Windows.ResizeMode.NoResize, System.Windows.WindowStartupLocation.CenterScreen).ShowDialog();

                }
        }
    }
}
