/*
 * Contract for a sheet that links to a LinkSheetBase by link type and exposes a CheckedRes result.
 */
using ZALRIZA.AppBase.Model;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    /// <summary>
    /// sheet联动,,sheet接受
    /// </summary>
    public interface ISheetLink
    {
         void CreateLink(LinkSheetBase sheet, LinkType linkKey);
         bool CheckedRes { get;}
    }
}
