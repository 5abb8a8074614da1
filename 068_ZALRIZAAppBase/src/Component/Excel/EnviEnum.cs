/*
 * Report template placeholders; each member's Description holds the token text written into
 * templates, such as {Envi.PageIndex}.
 */
using System.ComponentModel;

namespace ZALRIZA.AppBase.Component.Excel
{
    public enum EnviEnum
    {
        /// <summary>
        /// Default value 0, with no placeholder token.
        /// </summary>
        None,
        [DescriptionAttribute("{Envi.PageHeader}")]
        PageHeader,
        [DescriptionAttribute("{Envi.DertailHeader}")]
        DertailHeader,
        [DescriptionAttribute("{Envi.DertailBody}")]
        DertailBody,
        [DescriptionAttribute("{Envi.DetailFooter}")]
        DetailFooter,
        [DescriptionAttribute("{Envi.PageFooter}")]
        PageFooter,
        [DescriptionAttribute("{Envi.PageCount}")]
        PageCount,
        [DescriptionAttribute("{Envi.PageIndex}")]
        PageIndex,
        [DescriptionAttribute("{Envi.PageBreak}")]
        PageBreak
    }
}
