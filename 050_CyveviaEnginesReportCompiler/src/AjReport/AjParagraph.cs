/*
 * Builds a report paragraph as a list of AjLine objects, then measures, splits and prints it
 * during page layout. Every add method appends to the last line, and addNewLine starts a new one.
 * The left and special indents, the page-break flag and the tab stops are copied from the
 * paragraph template at construction and can be changed per paragraph. Every other format property
 * is read from the template on each access. canSplitVert and splitVert only read each line's
 * existing printSplitLines; they lay nothing out themselves.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    /// <summary>
    /// A paragraph of a report: lines (AjLine, one per hard line break) of text runs, tabs, page
    /// numbers, images, bookmarks and XBRL markers, formatted by its paragraph style (pt). The
    /// paragraph's own indents, spacing and flags start as the style's and may be changed.
    /// </summary>
    public class AjParagraph : AjPrintObjectInterface
    {
        /// <summary>Default tab stop distance when the paragraph has no stop beyond a position.</summary>
        private const double DEFAULT_TAB_CM = 1.25;

        internal AjReport report;
        internal AjParagraphTemplate pt;
        /// <summary>
        /// This list is never empty. The constructor adds one line, and splitVert always leaves at
        /// least one line here and in the remainder. CurrentLine and setListItemText rely on that.
        /// </summary>
        internal ArrayList rowList = new ArrayList();
        /// <summary>
        /// The stops are kept in insertion order, not sorted, so getNextTabOffsetInCm scans all of
        /// them.
        /// </summary>
        private readonly ArrayList tabDefinitions = new ArrayList();
        private double indentLeftCm;
        private double indentSpecialCm;
        private bool hardPageBreakBeforeObject;

        public AjParagraph(AjReport report, AjParagraphTemplate pt)
        {
            this.report = report;
            this.pt = pt;
            indentLeftCm = pt.IndentLeftCm;
            indentSpecialCm = pt.IndentSpecialCm;
            // The template stores this flag as an int, and only the value 1 counts as true.
            hardPageBreakBeforeObject = pt.HardPageBreakBeforeObject == 1;
            // The stops are copied into this paragraph's own list, so addTabPosition never adds to
            // the template's list.
            tabDefinitions.AddRange(pt.TabDefinitions);
            // Starts with one empty line, so items can be added before any addNewLine call.
            rowList.Add(new AjLine(this));
        }

        private AjLine CurrentLine
        {
            get { return (AjLine)rowList[rowList.Count - 1]; }
        }

        public virtual AjFontTemplate FontTemplate { get { return pt; } }
        public virtual IEnumerator RowIterator { get { return rowList.GetEnumerator(); } }
        public virtual IEnumerator TabIterator { get { return tabDefinitions.GetEnumerator(); } }
        public virtual bool HardPageBreakBeforeObject { get { return hardPageBreakBeforeObject; } set { hardPageBreakBeforeObject = value; } }
        public virtual double IndentLeftCm { get { return indentLeftCm; } set { indentLeftCm = value; } }
        public virtual double IndentSpecialCm { get { return indentSpecialCm; } set { indentSpecialCm = value; } }
        /// <summary>
        /// Properties from here down are not copied, so a change to the template after construction
        /// shows through here.
        /// </summary>
        public virtual double IndentRightCm { get { return pt.IndentRightCm; } }
        public virtual int SpaceAbovePt { get { return pt.SpaceAbovePt; } }
        public virtual int SpaceUnderPt { get { return pt.SpaceUnderPt; } }
        public virtual int Justify { get { return pt.Justify; } }
        public virtual double RowSpace { get { return pt.RowSpace; } }
        public virtual bool UseExactRowSpace { get { return pt.UseExactRowSpace; } }
        public virtual string FontName { get { return pt.FontName; } }
        public virtual int FontSize { get { return pt.FontSize; } }
        public virtual AjFontTemplate.FontState Bold { get { return pt.Bold; } }
        public virtual AjFontTemplate.FontState Italic { get { return pt.Italic; } }
        public virtual AjFontTemplate.FontState SubScript { get { return pt.SubScript; } }
        public virtual AjFontTemplate.FontState SuperScript { get { return pt.SuperScript; } }
        public virtual AjFontTemplate.FontState Strikethrough { get { return pt.Strikethrough; } }
        public virtual AjFontTemplate.FontState Underlined { get { return pt.Underlined; } }
        public virtual Color FontColor { get { return pt.FontColor; } }
        public virtual Color BgColor { get { return pt.BgColor; } }
        public virtual bool UseBgColor { get { return pt.UseBgColor; } }

        public virtual void addText(string text)
        {
            CurrentLine.Add(new AjText(this, text));
        }

        public virtual void addText(string text, AjFontTemplate parentFontTemplate, AjFontTemplate linkedFontTemplate)
        {
            CurrentLine.Add(new AjText(this, text, parentFontTemplate, linkedFontTemplate));
        }

        public virtual void addTab()
        {
            CurrentLine.Add(new AjTab());
        }

        public virtual void addNewLine()
        {
            rowList.Add(new AjLine(this));
        }

        public virtual void addPageNo(string format, AjFontTemplate parentFontTemplate, AjFontTemplate linkedFontTemplate)
        {
            CurrentLine.Add(new AjPageNo(this, format, parentFontTemplate, linkedFontTemplate));
        }

        public virtual void addImageChar(AjImageChar imageChar)
        {
            CurrentLine.Add(imageChar);
        }

        public virtual void addBookmark(AjBookmark bookmark)
        {
            CurrentLine.Add(bookmark);
        }

        public virtual void addTOCIndexField(string textEntry, int level)
        {
            CurrentLine.Add(new AjTOCIndexField(textEntry, level));
        }

        public virtual void addTOCPageNumberField(string textEntry, int level, AjBookmark bookmark)
        {
            CurrentLine.Add(new AjTOCPageNumberField(this, "", textEntry, level, bookmark));
        }

        public virtual void addXbrlField(string xbrlAttribute, bool isNumeric, bool isContinuedField, string content, AjFontTemplate parentFontTemplate, AjFontTemplate linkedFontTemplate)
        {
            CurrentLine.Add(new AjXbrlField(xbrlAttribute, content, isNumeric, isContinuedField, this, parentFontTemplate, linkedFontTemplate));
        }

        /// <summary>Adds the start of an XBRL section, or its end when startElement is given.</summary>
        public virtual AjXbrlSection addXbrlSection(string xbrlAttrValue, string xbrlValue, bool isContinuedSection, AjXbrlSection startElement)
        {
            // The returned section lets the caller pass it back as startElement when adding the
            // matching end marker.
            AjXbrlSection section = new AjXbrlSection(xbrlAttrValue, xbrlValue, isContinuedSection, startElement);
            CurrentLine.Add(section);
            return section;
        }

        /// <summary>Adds the start of an XBRL tuple, or its end when startElement is given.</summary>
        public virtual AjXbrlTuple addXbrlTuple(string scopeData, AjXbrlTuple startElement)
        {
            AjXbrlTuple tuple = new AjXbrlTuple(scopeData, startElement);
            CurrentLine.Add(tuple);
            return tuple;
        }

        public virtual void addTabPosition(int tabType, double positionCm)
        {
            tabDefinitions.Add(new AjTabDefinition(tabType, positionCm));
        }

        /// <summary>
        /// The first tab stop after the position; past the last stop, the next multiple of the
        /// default tab distance as a left tab.
        /// </summary>
        public virtual AjTabDefinition getNextTabOffsetInCm(double positionCm)
        {
            // Picks the nearest stop strictly after the position, so a position exactly on a stop
            // moves on to the next one. With stops at 2 and 5 cm, a position of 2 gives 5.
            AjTabDefinition next = null;
            foreach (AjTabDefinition td in tabDefinitions)
            {
                if (td.PositionCm > positionCm && (next == null || td.PositionCm < next.PositionCm))
                    next = td;
            }
            if (next == null)
                next = new AjTabDefinition(AjTabDefinition.LEFT_TAB, (Math.Floor(positionCm / DEFAULT_TAB_CM) + 1) * DEFAULT_TAB_CM);
            return next;
        }

        /// <summary>Puts a list item's number (or its bullet for the circle and square sequences) and a tab before the text.</summary>
        public virtual void setListItemText(int sequence, string numberText, AjFontTemplate fontTemplate)
        {
            string text = numberText;
            if (sequence == AjList.CIRCLE_SEQUENCE)
                text = "\u2022";
            else if (sequence == AjList.SQUARE_SEQUENCE)
                text = "\u25AA";
            // Both items are inserted at index 0, the tab first. The first line therefore reads
            // number or bullet, then tab, then the original content.
            AjLine first = (AjLine)rowList[0];
            first.Insert(0, new AjTab());
            first.Insert(0, new AjText(this, text, fontTemplate));
        }

        public virtual double getHeightDpi(Graphics g, double leftCm, double widthCm, int page, int noOfPages)
        {
            // The spacing above and below is added as is, with no unit conversion.
            double heightDpi = SpaceAbovePt + SpaceUnderPt;
            for (int i = 0; i < rowList.Count; i++)
            {
                AjLine line = (AjLine)rowList[i];
                double special = i == 0 ? IndentSpecialCm : 0;
                heightDpi += line.getHeightExtDpi(g, leftCm + IndentLeftCm + special, leftCm + IndentLeftCm,
                    widthCm - IndentLeftCm - special - IndentRightCm, widthCm - IndentLeftCm - IndentRightCm,
                    RowSpace, UseExactRowSpace, page, noOfPages);
            }
            return heightDpi;
        }

        /// <summary>A paragraph can be split when its first printed row fits in the height and more rows follow.</summary>
        public virtual bool canSplitVert(double heightDpi)
        {
            // Counts the printed rows across all lines and keeps the height of the very first one.
            int rows = 0;
            double firstRowDpi = 0;
            foreach (AjLine line in rowList)
            {
                foreach (AjPrnLine pl in line.printSplitLines)
                {
                    if (rows == 0)
                        firstRowDpi = pl.getHeightDpi(RowSpace, UseExactRowSpace);
                    rows++;
                }
            }
            // A one-row paragraph never splits, and neither does a paragraph whose first row alone
            // is taller than the space.
            return rows > 1 && firstRowDpi <= heightDpi;
        }

        /// <summary>Keeps the rows that fit in the height and returns the rest as a new paragraph.</summary>
        public virtual AjPrintObjectInterface splitVert(double heightDpi)
        {
            // The remainder uses the same template but has its copied state reset: the same left
            // indent, no special indent, the same tab stops, and none of the empty line the
            // constructor added.
            AjParagraph rest = new AjParagraph(report, pt);
            rest.rowList.Clear();
            rest.indentLeftCm = indentLeftCm;
            rest.indentSpecialCm = 0;
            rest.tabDefinitions.Clear();
            rest.tabDefinitions.AddRange(tabDefinitions);
            // The spacing above and below is not counted against heightDpi here.
            double usedDpi = 0;
            for (int i = 0; i < rowList.Count; i++)
            {
                AjLine line = (AjLine)rowList[i];
                for (int r = 0; r < line.printSplitLines.Count; r++)
                {
                    usedDpi += ((AjPrnLine)line.printSplitLines[r]).getHeightDpi(RowSpace, UseExactRowSpace);
                    // A split only happens after at least one row, so the first row always stays
                    // even when it overflows. With three 20-dpi rows in a single line and
                    // heightDpi 45, the third row brings the total to 60 and the split falls at r
                    // = 2.
                    if (usedDpi > heightDpi && (i > 0 || r > 0))
                    {
                        if (r > 0)
                        {
                            // The rows from r onward go to splitInPrnLine, and its result becomes
                            // the first line of the remainder. i then moves past this line, so the
                            // line stays in this paragraph.
                            rest.rowList.Add(line.splitInPrnLine(r, rest));
                            i++;
                        }
                        // RemoveAt at the same index shifts the next line down, so the loop moves
                        // every later line to the remainder and re-parents it there.
                        while (i < rowList.Count)
                        {
                            AjLine moved = (AjLine)rowList[i];
                            rowList.RemoveAt(i);
                            moved.parent = rest;
                            rest.rowList.Add(moved);
                        }
                        // Keeps the remainder from ever having no line.
                        if (rest.rowList.Count == 0)
                            rest.rowList.Add(new AjLine(rest));
                        return rest;
                    }
                }
            }
            // When every row fits, this paragraph keeps all of them and the remainder is a single
            // empty line.
            rest.rowList.Add(new AjLine(rest));
            return rest;
        }

        public virtual bool getKeepWithNext()
        {
            // Stored as an int in the template; only 1 means true.
            return pt.KeepWithNext == 1;
        }

        public virtual double printToReport(Graphics g, double leftCm, double topDpi, double widthCm, int page, int noOfPages)
        {
            // y starts below the space above, and each line's printToReport returns the height it
            // used, which moves y down.
            double yDpi = topDpi + SpaceAbovePt;
            for (int i = 0; i < rowList.Count; i++)
            {
                AjLine line = (AjLine)rowList[i];
                double special = i == 0 ? IndentSpecialCm : 0;
                double first = widthCm - IndentLeftCm - special - IndentRightCm;
                double rest = widthCm - IndentLeftCm - IndentRightCm;
                // The line is measured again with this call's page and page count just before
                // printing; the height this returns is discarded.
                line.getHeightExtDpi(g, leftCm + IndentLeftCm + special, leftCm + IndentLeftCm, first, rest, RowSpace, UseExactRowSpace, page, noOfPages);
                // The last argument is true for every line except the last.
                yDpi += line.printToReport(g, leftCm + IndentLeftCm + special, leftCm + IndentLeftCm, first, rest, yDpi,
                    RowSpace, UseExactRowSpace, Justify, page, noOfPages, i < rowList.Count - 1);
            }
            // Returns the total height used from topDpi, with the space below added.
            return yDpi + SpaceUnderPt - topDpi;
        }
    }
}
