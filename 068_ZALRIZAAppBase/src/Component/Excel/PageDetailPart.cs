/*
 * Assembles the detail section of a grouped report from the marks in EnviMark: an optional section
 * header and footer range, and a detail body split into per-row groups by PageDetailBodyPart.Init.
 */
using OfficeOpenXml;
using System.Diagnostics;
using System.Linq;

namespace ZALRIZA.AppBase.Component.Excel
{
    /// <summary>
    /// 明细分组报表明细行分组块
    /// </summary>
    [DebuggerDisplay("Header:{Header}-Body:{Body}-Footer:{Footer}")]
    public class PageDetailPart : PagePart
    {

        public PagePart Header { get; set; }
        public PageDetailBodyPart DetailBody { get; set; }
        public PagePart Footer { get; set; }
        /// <summary>
        /// This and the two group accessors below dereference DetailBody, which exists only when
        /// envi.MDetailBody was set at construction.
        /// </summary>
        public bool IsMultiDetailPart
        {
            get
            {
                return DetailBody.IsMultiDetailPart;
            }
        }

        /// <summary>
        /// Last and first are taken in PartGroups enumeration order, and both throw when there are
        /// no groups.
        /// </summary>
        public PageDetailBodyPart GroupLastPart
        {
            get
            {
                return DetailBody.PartGroups.Last().Value;
            }
        }
        public PageDetailBodyPart GroupFirstPart
        {
            get
            {
                return DetailBody.PartGroups.First().Value;
            }
        }
        /// <summary>
        /// Parts are created only for the marks present in envi. DetailBody is initialised at once,
        /// so its group header and footer ranges are ready when construction ends.
        /// </summary>
        public PageDetailPart(ExcelWorksheet sheet, EnviMark envi, int fromRow, int toRow) : base(PPart.PageDetail, sheet, envi, fromRow, toRow)
        {
            if (envi.MDetailHeader != null)
            {
                Header = new PagePart(PPart.DetailHeader, sheet, envi, envi.MDetailHeader.Start.Row, envi.MDetailHeader.End.Row);
            }
            if (envi.MDetailFooter != null)
            {
                Footer = new PagePart(PPart.DetailHeader, sheet, envi, envi.MDetailFooter.Start.Row, envi.MDetailFooter.End.Row);
            }
            if (envi.MDetailBody != null)
            {
                DetailBody = new PageDetailBodyPart(sheet, envi, envi.MDetailBody.Start.Row, envi.MDetailBody.End.Row).Init();
            }
        }
    }
}
