/*
 * Splits a grouped detail-body template into one sub-part per template row and attaches group
 * header and footer ranges to each row. PartGroups lazily turns the non-environment field marks in
 * MagicFiledRID into single-row parts keyed by row. Init then walks MagicFiledRID in order. It
 * remembers a header-marked row and assigns it, plus any gap rows before the next mark or the
 * detail footer, to the next body row. Empty stays unset until Init has run.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZALRIZA.AppBase.Component.Excel
{
    /// <summary>
    /// 2018年11月5日: 明细分组报表明细行是多分组的情况的新增，目的是为了清理行信息并记录详细明细行信息
    /// </summary>
    public class PageDetailBodyPart : PagePart
    {
        private Dictionary<int, PageDetailBodyPart> _GroupPart;
        public Dictionary<int, PageDetailBodyPart> PartGroups
        {
            get
            {
                // Built once and cached. Fields with IsEnvi are dropped, the rest are grouped by
                // Row, and each distinct row becomes a part spanning just that row, keyed by its
                // row number. For example, marks on rows 5, 5 and 7 give keys 5 and 7.
                _GroupPart = _GroupPart ?? MagicFiledRID.SelectMany(m => m.Value.Where(m1 => !m1.IsEnvi)).GroupBy(m => m.Row).ToDictionary(m => m.Key, m1 => m1.AsEnumerable()).ToDictionary(m => m.Key, m1 => new PageDetailBodyPart(TmpSheet, Envi, m1.Key, m1.Key));
                return _GroupPart;
            }
        }
        public PagePart Header { get; set; }
        public PagePart Body { get; set; }
        public PagePart Footer { get; set; }
        private PagePart _Empty;
        public PagePart Empty
        {
            get
            {

                return _Empty;
            }
            set
            {
                _Empty = value;
            }
        }

        /// <summary>
        /// True only when the marks cover more than one distinct row; reading it builds and caches
        /// PartGroups.
        /// </summary>
        public bool IsMultiDetailPart
        {
            get
            {
                return PartGroups.Count > 1;
            }
        }
        public PageDetailBodyPart(OfficeOpenXml.ExcelWorksheet sheet, EnviMark envi, int fromRow, int toRow) : base(PPart.DetailBody, sheet, envi, fromRow, toRow)
        {
            this.Body = new PagePart(PPart.DetailBody, sheet, envi, fromRow, toRow);
        }
        /// <summary>
        /// A header row is carried forward in headerRow and used by the next non-header entry. Each
        /// non-header key must exist in PartGroups, or the indexer throws KeyNotFoundException.
        /// </summary>
        public PageDetailBodyPart Init()
        {
            int headerRow = -1;
            for (int r = 0; r <= MagicFiledRID.Count - 1; r++)
            {
                var v = MagicFiledRID.ElementAt(r);
                var v2 = MagicFiledRID.ElementAt(r).Value;
                if (v2.Any(m1 => m1.IsDetailGroupHeader))
                {
                    headerRow = v2.First(m1 => m1.IsDetailGroupHeader).Row;
                }
                else
                {
                    PageDetailBodyPart pageDetail = PartGroups[v.Key];

                    if (headerRow != -1)
                    {
                        // The header covers the marked header row up to the row before this body;
                        // header 4 and body 6 give rows 4 to 5.
                        pageDetail.Header = new PagePart(PPart.DetailGroupHeader, TmpSheet, Envi, headerRow, pageDetail.Body.Start.Row - 1);
                    }

                    if (r + 1 <= MagicFiledRID.Count - 1)
                    {
                        var pev = MagicFiledRID.ElementAt(r + 1).Value.First();
                        // Rows strictly between this body and the next mark's first row become the
                        // footer. Body 5 and next mark 8 give footer rows 6 to 7; adjacent rows
                        // give no footer.
                        if (pev.Row - 1 > pageDetail.Body.End.Row)
                        {
                            pageDetail.Footer = new PagePart(PPart.DetailGroupFooter, TmpSheet, Envi, pageDetail.Body.End.Row + 1, pev.Row - 1);
                        }

                    }
                    else
                    {

                        {
                            // For the last entry, the footer runs up to the row before the detail
                            // footer, or before the page footer mark when there is no detail
                            // footer. Body 10 with limit 12 gives footer row 11; limit 11 gives
                            // none.
                            var lastRow = Envi.MDetailFooter?.Start.Row ?? Envi.MarkPageFooter.Row;
                            if (pageDetail.Body.End.Row + 1 < lastRow)
                            {
                                int nextMarkRow = lastRow - 1;
                                pageDetail.Footer = new PagePart(PPart.DetailGroupFooter, TmpSheet, Envi, pageDetail.Body.End.Row + 1, nextMarkRow);
                            }
                        }
                    }
                    // Reset so that a header mark applies only to the body row right after it.
                    headerRow = -1;
                }

            }
            // Empty spans the last group's rows; Last throws InvalidOperationException when
            // PartGroups is empty.
            Empty = new PagePart(PPart.None, TmpSheet, Envi, PartGroups.Last().Value.Start.Row, PartGroups.Last().Value.End.Row);
            return this;
        }
    }
}
