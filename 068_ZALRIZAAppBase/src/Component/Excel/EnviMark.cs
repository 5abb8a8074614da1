/*
 * Scans a template worksheet in its constructor to find layout marks and placeholder cells, then
 * works out the report's detail regions from them. Cells whose text contains "Envi." become named
 * marks, which GetMarkAddres finds by name. The PageHeader, DetailHeader, DetailFooter and
 * PageFooter marks bound the detail header, body and footer addresses. Cells passing IsMagic are
 * grouped by row into PrintEventFieldArgs. For a non-empty sheet they also become TmpInfo entries,
 * whose placeholders give TmpEntityKeys.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALRIZA.AppBase.Component.Excel
{
    public class EnviMark
    {
        public IEnumerable<string> TmpEntityKeys { get; private set; }
        ExcelAddress _dit;
        public ExcelAddress MDetailHeader
        {
            get => _dit;
            protected set => _dit = value;
        }
        ExcelAddress _dib;
        public ExcelAddress MDetailBody
        {
            get => _dib;
            protected set => _dib = value;
        }
        ExcelAddress _dif;
        public ExcelAddress MDetailFooter
        {
            get => _dif;
            protected set => _dif = value;
        }
        /// <summary>
        /// The PageHeader mark's address, or the PageFooter mark's if there is no PageHeader;
        /// HasMark is true when either exists.
        /// </summary>
        public ExcelCellAddress MEnvi => GetMarkAddres("PageHeader")?.Address ?? GetMarkAddres("PageFooter")?.Address;
        List<MarkAddres> _markenvi;
        public List<MarkAddres> MarksEnvi { get => _markenvi; set => _markenvi = value; }
        public ReportTypeEnum ReportType { get; set; } 
        public ExcelCellAddress MarkPageHeader { get => GetMarkAddres("PageHeader")?.Address; }
        public ExcelCellAddress MarkPageFooter { get => GetMarkAddres("PageFooter")?.Address; } 
        public ExcelCellAddress MarkDetailHeader { get => GetMarkAddres("DetailHeader")?.Address; }
        public ExcelCellAddress MarkDetailFooter { get => GetMarkAddres("DetailFooter")?.Address; }
        /// <summary>
        /// Rebuilt on every read: MagicFiledRID's entries are flattened, only those with IsEach are
        /// kept, and they are regrouped by their Row.
        /// </summary>
        public Dictionary<int, IEnumerable<PrintEventFieldArgs>> EachFiledRID => MagicFiledRID.SelectMany(m => m.Value.Where(m1 => m1.IsEach)).GroupBy(m => m.Row).ToDictionary(m => m.Key, m1 => m1.AsEnumerable());
        public Dictionary<int, IEnumerable<PrintEventFieldArgs>> MagicFiledRID { get; private set; } = new Dictionary<int, IEnumerable<PrintEventFieldArgs>> { };
        public Dictionary<int, IEnumerable<TmpInfo>> TmpIinfoDIC { get; private set; } = new Dictionary<int, IEnumerable<TmpInfo>> { };
        public bool DuplicateHeaderFoote { get; set; } = true;
        public bool isGroupBody => MDetailBody != null;
        public bool HasMark => MEnvi != null;

        ExcelWorksheet sheet;
        public EnviMark(ExcelWorksheet sheet)
        {
            this.sheet = sheet;
            // Mark holds the last item SplitEntity yields for the cell text; the names compared
            // against it below are PageHeader, PageFooter, DetailHeader and DetailFooter.
            MarksEnvi = sheet.Cells.Where(cell => cell.Value != null && cell.Value.ToString().Contains("Envi.")).Select(m => new MarkAddres { Mark = m.Value.ToString().SplitEntity().Last(), Address = new ExcelCellAddress(m.Address) }).ToList();
            IEnumerable<ExcelRangeBase> crbs = sheet.Cells.AsEnumerable().Where(m =>
                   m.Value != null
                   && m.Text.IsMagic());

            foreach (var item in crbs.GroupBy(m => m.Start.Row))
            {
                // tmp is a deferred query, so each enumeration of a MagicFiledRID value builds new
                // PrintEventFieldArgs objects from the sheet.
                var tmp = item.Select(n =>
                new PrintEventFieldArgs
                {
                    Row = item.Key,
                    WriteRowInTmp = item.Key,
                    ERB = sheet.Cells[n.Address],
                    CellTextOrigin = sheet.Cells[n.Address].Text,
                    CurlyBrackets = n.Text.ToCurlyBrackets()
                });

                MagicFiledRID[item.Key] = tmp;

                if (tmp.Any(m => m.CellText.Contains("Each")))
                {
                    EachFiledRID[item.Key] = tmp;
                }
            }

            MarkAddres ma = null;
            // Spans from the DetailFooter mark's row to the row above the PageFooter mark, over
            // columns 1 to one left of that mark; with DetailFooter at row 10 and PageFooter at
            // E20 this gives A10:D19.
            MDetailFooter = GetMarkAddres("DetailFooter", out ma) ? new ExcelAddress(sheet.Cells[ma.Address.Row, 1, MarkPageFooter.Row - 1, MarkPageFooter.Column - 1].Address) : null;
            if (GetMarkAddres("DetailHeader", out ma))
            {
                // Runs from the row below PageHeader down to and including the DetailHeader mark's
                // row.
                string add = sheet.Cells[MarkPageHeader.Row + 1, 1, ma.Address.Row, MarkPageFooter.Column - 1].Address;
                MDetailHeader = new ExcelAddress(add);
            }
            else if (MarkPageHeader != null && MarkPageFooter != null)
            {
                string add = sheet.Cells[MarkPageHeader.Row + 1, 1, MarkPageHeader.Row + 1, MarkPageFooter.Column - 1].Address;
                MDetailHeader = new ExcelAddress(add);
            }

            // The body fills the rows between the header and the footer; header A2:D3 and footer
            // A10:D19 give a body of A4:D9, and with no footer it ends above PageFooter.
            if (MDetailHeader != null)
            {
                string add = null;
                if (MDetailFooter != null)
                {
                    add = sheet.Cells[MDetailHeader.End.Row + 1, 1, MDetailFooter.Start.Row - 1, MarkPageFooter.Column - 1].Address;
                }
                else
                {
                    add = sheet.Cells[MDetailHeader.End.Row + 1, 1, MarkPageFooter.Row - 1, MarkPageFooter.Column - 1].Address;
                }
                MDetailBody = new ExcelAddress(add);
            }
            // For an empty sheet this block is skipped, so TmpEntityKeys stays null rather than
            // empty.
            if (!IsEmptyPack)
            {
                crbs = 
                    (from m in  Utils.RangeForDimension(sheet).AsEnumerable()
                     where m.Value != null
                       && m.Text.IsMagic()
                     select m);
                foreach (var item in crbs.GroupBy(m => m.Start.Row))
                {
                    var tmp = item.Select(n =>
                    new TmpInfo
                    {
                        Row = item.Key,
                        Address = new ExcelCellAddress(n.Address),
                        CurlyBrackets = n.Text.ToCurlyBrackets()
                    });
                    TmpIinfoDIC[item.Key] = tmp;
                }

                // Flattens every curly-bracket placeholder from every template row into one
                // sequence.
                var placeholders =
                    from m in TmpIinfoDIC
                    from m1 in m.Value
                    from m2 in m1.CurlyBrackets
                    select m2;
                var keys = placeholders.ToList();
                // Each placeholder is mapped through GetEntityName and duplicates are dropped.
                TmpEntityKeys = keys.Count == 0 ? Enumerable.Empty<string>() : keys.Select(m => m.GetEntityName()).Distinct();
            }
        } 
        /// <summary>
        /// An EPPlus worksheet has a null Dimension when it has no used cells.
        /// </summary>
        public bool IsEmptyPack { get => sheet.Dimension == null; }

        /// <summary>
        /// Returns the first mark with this name in scan order, so a duplicated mark is ignored;
        /// null if absent.
        /// </summary>
        private MarkAddres GetMarkAddres(string mark)
        {
            return MarksEnvi.FirstOrDefault(m => m.Mark == mark);
        }



        private bool GetMarkAddres(string mark,out MarkAddres ma)
        {
            ma = MarksEnvi.FirstOrDefault(m => m.Mark == mark);
            return  ma != null;
        }

        public class MarkAddres
        {
            public string Mark { get; set; }
            public ExcelCellAddress Address { get; set; }
        }
    }

    /// <summary>
    /// The scan in EnviMark fills Row, Address and CurlyBrackets only; CellValue is not set there.
    /// </summary>
    public class TmpInfo
    {
        public int Row { get; set; }
        public ExcelCellAddress Address { get; set; }
        public IEnumerable<string> CurlyBrackets { get; set; }
        public object CellValue { get; set; }
    }

}
