/*
 * Report option holding one GljType value, shown as the type field.
 */
using System.ComponentModel;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    public class RcjDayWorkOption : IReportOption
    {
        [Field(DisplayName = "类型")]
        public int GljType { get; set; }
    }
}
