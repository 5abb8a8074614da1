/*
 * Builds the Excel link manager from a ReportLinkSheetFrameGrid with its toolbar and GridCRUD
 * components, plus an RLSheetDic on the same project that writes the Excel output. ShowLinkManager
 * wraps the grid's view in an EditPanel with export, export-and-close and close commands and opens
 * it as a form.
 */
using Unity;
using DevExpress.Xpf.Ribbon;
using System.Windows.Forms;
using AlriVik.Frame.EditForm;
using ZALRIZA.AppBase.FrameCore;
using Prism.Commands;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.DataView;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    /// <summary>
    /// 关联管理器(视图模型)
    /// </summary>
    public class LinkManagerViewModel : PageViewModel
    {
        /// <summary>
        /// 电子链接-Grid视图
        /// </summary>
        public ReportLinkSheetFrameGrid VmReportLink { get; set; }

        public RLSheetDic RLSMap;
        /// <summary>
        /// 视图
        /// </summary>
        public override System.Windows.FrameworkElement View { get { return VmReportLink.Content; } set => _View = value; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="Container"></param>
        public LinkManagerViewModel(IUnityContainer Container)
            : base(Container)
        {
            VmReportLink = new ReportLinkSheetFrameGrid();
            // The toolbar and GridCRUD become components of the grid, which the toolbar then
            // reaches through Frame and GetComponent.
            VmReportLink.UseComponent(new LinkManagerToolBar(Container), new GridCRUD(), Container);
            RLSMap = new RLSheetDic(dbProject);
        }

        public static DialogResult ShowLinkManager(IUnityContainer Container)
        {
            LinkManagerViewModel vm = new LinkManagerViewModel(Container);
            DialogResult diaRes = DialogResult.None;

            var editForm = new EditPanel(vm.View) { Name = "发布到本地库",  Caption = "电子链接" };
            // Exports and leaves the panel open; the next command exports and then closes it.
            editForm.CreateRCmd("导出", dia =>
            {
                vm.RLSMap.GenExcel();
            });
            editForm.CreateRCmd("导出并关闭", dia =>
            {
                vm.RLSMap.GenExcel();
                dia.Close();
            });
            editForm.CreateRCmd("关闭", dia =>
            {
                dia.Close();
            });  
            // Show returns without waiting for the form, so the method returns DialogResult.None
            // at once while the window stays open.
            editForm.ToForm().Show();
            return diaRes;
        }
    }
}
