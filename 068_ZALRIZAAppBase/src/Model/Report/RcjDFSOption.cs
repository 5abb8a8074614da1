/*
 * Report option whose one setting, SourceTypeEnum, picks a data source from the SourceType members
 * below, each described for display.
 */
using System.ComponentModel;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    public class RcjDFSOption:IReportOption
    {
        [MetaField(typeof(SourceType), DisplayName = "数据来源")]
        public SourceType SourceTypeEnum { get; set; }

        /// <summary>
        /// 数据来源类型
        /// </summary>
        public enum SourceType
        {
            /// <summary>
            /// DParameter has value 0 and so is the default for a new option.
            /// </summary>
            [Description("电参数")]
            DParameter,
            [Description("风参数")]
            FParameter,
            [Description("水参数")]
            SParameter,
            [Description("机械发电")]
            机械发电,
            [Description("电网供电")]
            电网供电,
            [Description("其它")]
            其它,
        }
    }
}
