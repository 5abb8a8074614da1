/*
 * Kinds of report; each Description gives a display name, and None, value 0, means no report type.
 */
using System.ComponentModel;

namespace ZALRIZA.AppBase.Component.Excel
{
    public enum ReportTypeEnum
    {
        [Description("无")]
        None,//默认类型（无报表类型）
        [Description("数据")]
        SingleLayer,//单表格报表
        [Description("WBS")]
        WBS,
        [Description("分部分项")]
        分部分项,
        [Description("Content")]
        Content,
        [Description("CustomReport")]
        CustomReport
    }
}
