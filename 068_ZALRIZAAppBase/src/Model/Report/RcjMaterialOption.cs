/*
 * User options for the material report: IsUsed is shown as the used-materials flag, and
 * OptionFilter picks one MaterialOptionFilters value as the material filter.
 */
using System.ComponentModel;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    public class RcjMaterialOption : IReportOption
    {
        [UserOption(IsOption = true)]
        [Field(DisplayName = "用到的材料")]
        public bool IsUsed { get; set; }

        [UserOption(IsOption = true)]
        [MetaField(typeof(MaterialOptionFilters), DisplayName = "材料过滤")]
        public MaterialOptionFilters OptionFilter { get; set; }
    }

}
