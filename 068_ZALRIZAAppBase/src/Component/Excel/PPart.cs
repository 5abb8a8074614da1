/*
 * Sections of a report page layout from header to footer, plus Body and Prepare.
 */
namespace ZALRIZA.AppBase.Component.Excel
{
    public enum PPart
    {
        None ,
        PageHeader ,
        PageDetail  ,
        PageFooter  ,
        DetailHeader  ,
        DetailBody ,
        DetailFooter ,
        DetailGroupHeader ,
        DetailGroupFooter ,
        Body,
        Prepare,
    }
}
