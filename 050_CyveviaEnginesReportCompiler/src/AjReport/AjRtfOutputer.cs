/*
 * Renders a paged AjBook as one RTF file, with a \page break between pages. Each page's body
 * objects become paragraphs and table rows in a body buffer. Fonts are numbered as text runs first
 * use them, so the font table header is built only after the whole body is written, and is then
 * placed before it. Characters outside ASCII are escaped, so the file can be written as ASCII.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Text;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    /// <summary>
    /// Writes a paged report as RTF: one section per page, paragraphs with their justification,
    /// indents, spacing and text formatting, tabs, page numbers, bookmarks and tables.
    /// </summary>
    public class AjRtfOutputer : AjOutputerInterface
    {
        /// <summary>
        /// 1440 twips per inch divided by 2.54 cm per inch.
        /// </summary>
        private const double TWIPS_PER_CM = 566.929;
        /// <summary>
        /// A twip is 1/20 of a point.
        /// </summary>
        private const int TWIPS_PER_PT = 20;

        private readonly string fileName;
        /// <summary>
        /// Font names in first-use order; a name's position is its \fN number in the font table. It
        /// is never cleared, so a later outputReport call on the same instance keeps the earlier
        /// fonts.
        /// </summary>
        private readonly List<string> fonts = new List<string>();
        private StringBuilder body;

        public AjRtfOutputer(string fileName)
        {
            this.fileName = fileName;
        }

        public bool splitReportBeforeOutput()
        {
            return true;
        }

        public void outputReport(AjBook book)
        {
            // A new buffer for each call; writeParagraph, writeItem and writeTable all append to
            // this field.
            body = new StringBuilder();
            for (int i = 0; i < book.getNumberOfPages(); i++)
            {
                if (i > 0)
                    body.Append("\\page\r\n");
                AjPage page = (AjPage)book.getPrintable(i);
                foreach (object o in page.Body)
                    writeObject(o);
            }
            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0\r\n{\\fonttbl");
            for (int f = 0; f < fonts.Count; f++)
                rtf.Append("{\\f" + f + "\\fnil " + fonts[f] + ";}");
            rtf.Append("}\r\n").Append(body).Append("}");
            File.WriteAllText(fileName, rtf.ToString(), Encoding.ASCII);
        }

        public void outputReport(AjPrintable printable, PageSettings pageFormat)
        {
        }

        private void writeObject(object o)
        {
            // Objects of other types are dropped silently. Lists are flattened, so their
            // paragraphs and tables are written as plain ones, and list entries that are not
            // AjListItem are skipped.
            if (o is AjParagraph)
                writeParagraph((AjParagraph)o, false);
            else if (o is AjTable)
                writeTable((AjTable)o);
            else if (o is AjList)
            {
                IEnumerator items = ((AjList)o).getlistItemsIterator();
                while (items.MoveNext())
                {
                    AjListItem item = items.Current as AjListItem;
                    if (item != null)
                        foreach (object p in item.Items)
                            writeObject(p);
                }
            }
        }

        private int fontIndex(string name)
        {
            // Linear search: it returns the existing index, or appends the name and returns the
            // new last index, e.g. with fonts [Arial], a request for Times returns 1.
            int index = fonts.IndexOf(name);
            if (index < 0)
            {
                fonts.Add(name);
                index = fonts.Count - 1;
            }
            return index;
        }

        private void writeParagraph(AjParagraph p, bool inTable)
        {
            body.Append("\\pard");
            if (inTable)
                body.Append("\\intbl");
            // 1 is centred, 2 is right and 3 is justified; any other value, 0 included, is
            // left-aligned.
            switch (p.Justify)
            {
                case 1: body.Append("\\qc"); break;
                case 2: body.Append("\\qr"); break;
                case 3: body.Append("\\qj"); break;
                default: body.Append("\\ql"); break;
            }
            // Indents are converted through Twips, e.g. 1.5 cm gives round(850.39) = 850 twips.
            body.Append("\\li" + Twips(p.IndentLeftCm) + "\\fi" + Twips(p.IndentSpecialCm) + "\\ri" + Twips(p.IndentRightCm));
            // Spacing is points times 20, e.g. 6 pt above gives \sb120.
            body.Append("\\sb" + p.SpaceAbovePt * TWIPS_PER_PT + "\\sa" + p.SpaceUnderPt * TWIPS_PER_PT);
            IEnumerator tabs = p.TabIterator;
            while (tabs.MoveNext())
            {
                AjTabDefinition td = (AjTabDefinition)tabs.Current;
                // An alignment keyword must come before its \tx position; left tabs and unknown
                // types write none, since left is RTF's default.
                body.Append(td.TabType == AjTabDefinition.RIGHT_TAB ? "\\tqr" : td.TabType == AjTabDefinition.CENTER_TAB ? "\\tqc" : td.TabType == AjTabDefinition.DEC_TAB ? "\\tqdec" : "");
                body.Append("\\tx" + Twips(td.PositionCm));
            }
            // Ends the last control word, so the first text is not read as part of it.
            body.Append(" ");
            bool firstLine = true;
            foreach (AjLine line in p.rowList)
            {
                // The paragraph's lines are separated by soft \line breaks, with none before the
                // first line.
                if (!firstLine)
                    body.Append("\\line ");
                firstLine = false;
                foreach (object item in line)
                    writeItem(item);
            }
            // Inside a table no \par is written; the \cell that writeTable appends after a cell's
            // paragraphs ends them.
            body.Append(inTable ? "\r\n" : "\\par\r\n");
        }

        private void writeItem(object item)
        {
            if (item is AjBookmark)
            {
                AjBookmark bm = (AjBookmark)item;
                body.Append(bm.Kind == AjBookmark.START ? "{\\*\\bkmkstart " : "{\\*\\bkmkend ").Append(Escape(bm.Id)).Append("}");
            }
            else if (item is AjTab)
            {
                body.Append("\\tab ");
            }
            else if (item is AjPageNo)
            {
                // A PAGE field; the 1 is only the cached result, shown until the reader updates
                // fields.
                body.Append("{\\field{\\*\\fldinst PAGE}{\\fldrslt 1}}");
            }
            else if (item is AjXbrlField)
            {
                // Writes the field's Text through the same dispatch, so it is formatted as
                // whatever item type it holds.
                writeItem(((AjXbrlField)item).Text);
            }
            else if (item is AjText)
            {
                AjText t = (AjText)item;
                // \fs takes half-points, so a 10 pt font gives \fs20; the run is wrapped in braces
                // so its formatting ends with it.
                body.Append("{\\f" + fontIndex(t.FontName) + "\\fs" + t.FontSize * 2);
                if (t.Bold.Value) body.Append("\\b");
                if (t.Italic.Value) body.Append("\\i");
                if (t.Underlined.Value) body.Append("\\ul");
                if (t.Strikethrough.Value) body.Append("\\strike");
                if (t.SuperScript.Value) body.Append("\\super");
                if (t.SubScript.Value) body.Append("\\sub");
                body.Append(" ").Append(Escape(t.getText())).Append("}");
            }
        }

        private void writeTable(AjTable table)
        {
            ArrayList rows = new ArrayList();
            // Header rows come first, then body rows, each written as its own RTF row.
            if (table.HeaderRowData != null)
                rows.AddRange(table.HeaderRowData);
            rows.AddRange(table.BodyRowData);
            foreach (AjRowData row in rows)
            {
                int cells = row.size();
                body.Append("\\trowd");
                // Right cell edges split a fixed width of 9000 twips evenly, e.g. 3 cells give
                // \cellx3000, \cellx6000 and \cellx9000.
                for (int c = 1; c <= cells; c++)
                    body.Append("\\cellx" + (int)(c * 9000.0 / Math.Max(cells, 1)));
                body.Append("\r\n");
                for (int c = 0; c < cells; c++)
                {
                    AjCellData cell = row.getCellData(c);
                    // Only the paragraphs in a cell are written; other cell contents are skipped.
                    for (int i = 0; i < cell.size(); i++)
                    {
                        if (cell.get_Renamed(i) is AjParagraph)
                            writeParagraph((AjParagraph)cell.get_Renamed(i), true);
                    }
                    body.Append("\\cell ");
                }
                body.Append("\\row\r\n");
            }
        }

        private static int Twips(double cm)
        {
            return (int)Math.Round(cm * TWIPS_PER_CM);
        }

        /// <summary>RTF escapes for braces and backslashes, and \uN? for characters outside ASCII.</summary>
        private static string Escape(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s ?? "")
            {
                if (c == '\\' || c == '{' || c == '}')
                    sb.Append('\\').Append(c);
                else if (c == '\t')
                    sb.Append("\\tab ");
                else if (c > 127)
                    sb.Append("\\u" + (short)c + "?");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
