using OfficeOpenXml;


namespace ZALRIZA.AppBase.Component.Excel
{
    /// <summary>
    /// 表格初始化事件参数
    /// </summary>
    public class TemplateInitEventArg
    {
        /// <summary>
        /// 报表上下文对象
        /// </summary>
        public PrintCore PrintCore { get; set; }
        /// <summary>
        /// 模板的当前打印表的索引号
        /// </summary>
        public int PrintSheetIndex { get; set; }
        /// <summary>
        /// 是否更换了模板
        /// </summary>
        public bool IsChanged => !(PrintCore.Doc.Length == Doc.Length);
        /// <summary>
        /// 当前的工作簿
        /// </summary>
        public ExcelPackage Package { get; set; }
        /// <summary>
        /// 当前的表格二进制流
        /// </summary>
        public byte[] Doc { get; set; }
    }
}
