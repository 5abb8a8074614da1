/*
 * Describes one report parameter row: Name has no report label, while DisplayName, Value, Unit and
 * Remark each carry a ReportField label, and Type holds an MMMSA value.
 */
using System;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    public class DfsParameter : AModel
    {
        public string Name { get; set; }

        [ReportField("名称")]
        public string DisplayName { get; set; }

        [ReportField("数量")]
        public decimal Value { get; set; }

        [ReportField("单位")]
        public string Unit { get; set; }

        [ReportField("备注")]
        public string Remark { get; set; }

        public MMMSA Type { get; set; }
    }
}
