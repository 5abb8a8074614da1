/*
 * User option for the concrete-mix report: a single flag that selects printing by list entry.
 */
using System.ComponentModel;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    public class ProjAssortOption : IReportOption
    {
        [UserOption(IsOption = true)]
        [Field(DisplayName = "按清单打印")]
        public bool DataFromInv { get; set; }
    }

}
