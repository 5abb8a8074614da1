/*
 * Dialog content for choosing a report category and then a chapter within it. The constructor
 * fills the categories from the shared setting instance, attaches a handler that refilters the
 * chapter list on each category change, and then preselects the first category. btn_Accept_Click
 * copies the choices into TemplateId and ParentNodeId.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Module.ReportXlsx.Components.FacotrExplePage
{
    /// <summary>
    /// PushLocalOptions.xaml 的交互逻辑
    /// </summary>
    public partial class PushLocalOptions : UserControl
    {
        /// <summary>
        /// 类别编号
        /// </summary>
        public string TemplateId { get; set; }

        /// <summary>
        /// 章节编号
        /// </summary>
        public string ParentNodeId { get; set; }

        public PushLocalOptions()
        {
            InitializeComponent();
            _TemplateId.ItemsSource = ZALRIZA.AppBase.DbCore.DbFactorSetting.Instance.ReportTemplates;
            _TemplateId.EditValueChanged += (s, e) =>
            {
                var tid = _TemplateId.EditValue.ToString();
                // Only bodies of the chosen template whose IsReport is false are offered as
                // chapters.
                _ParentNodeId.ItemsSource = ZALRIZA.AppBase.DbCore.DbFactorSetting.Instance.FReportBodys.Where(m => m.Template_ID == tid && m.IsReport == false);
            };
            _TemplateId.EditValue = ZALRIZA.AppBase.DbCore.DbFactorSetting.Instance.ReportTemplates.FirstOrDefault()?.ID;
        }


        /// <summary>
        /// Returns false after a message when no category is chosen. An empty chapter is allowed
        /// and leaves ParentNodeId null.
        /// </summary>
        public bool btn_Accept_Click()
        {
            if (this._TemplateId.EditValue == null)
            {
                AlriVik.Frame.Controls.Messagebox.MessageShow("请选择类别");
                return false;
            }
            this.TemplateId = this._TemplateId.EditValue.ToString();
            this.ParentNodeId = this._ParentNodeId.EditValue?.ToString();

            return true;
        }
    }
}
