/*
 * Lays out a paragraph line's inline objects (text runs, page numbers, image characters, tabs,
 * table-of-contents fields and XBRL fields or sections) into printer lines, then positions those
 * printer lines on a page. getHeightExtDpi must run first: it clears and rebuilds printSplitLines
 * by wrapping items against the first-line and rest-of-lines widths in cm, and returns the summed
 * line height. printToReport then walks the printer lines and sets each item's x position in dpi,
 * using AjPaperSize.getDpiFromCm and the chosen justification. splitInPrnLine reads the object
 * numbers and string offsets recorded in a printer line to move the tail of this item list into a
 * new AjLine. All three depend on the list being unchanged between layout and use.
 */
using System;
using System.Collections;
using System.Drawing;


namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    /// <summary>
    /// Serializing an instance through the standard formatter also serializes every stored item and
    /// the parent, so those types must be serializable too.
    /// </summary>
    [Serializable()]
    public class AjLine : ArrayList
    {
        /// <summary>
        /// Compared with AjTabDefinition.tabType in getHeightExtDpi; a tab of any other type adds
        /// nothing to the printer line.
        /// </summary>
        private const int TAB_LEFT = 0;
        private const int TAB_CENTER = 1;
        private const int TAB_RIGHT = 2;
        private const int TAB_DEC = 3;

        /// <summary>
        /// Compared with the justify argument of printToReport; any other value places no items on
        /// that printer line, but the line's height is still added.
        /// </summary>
        private const int JUSTIFY_LEFT = 0;
        private const int JUSTIFY_CENTER = 1;
        private const int JUSTIFY_RIGHT = 2;
        private const int JUSTIFY_BLOCK = 3;

        /// <summary>
        /// printSplitLines starts empty, so CurrPrnLine throws until getHeightExtDpi has added the
        /// first printer line.
        /// </summary>
        public AjLine(AjParagraph p)
        {
            parent = p;
            printSplitLines = new ArrayList();
        }
        /// <summary>
        /// Supplies the tab stops for tab layout and the font used when all printer lines have zero
        /// height.
        /// </summary>
        internal AjParagraph parent;
        /// <summary>
        /// Result of the last getHeightExtDpi call.
        /// </summary>
        internal double heightDpi;
        /// <summary>
        /// AjPrnLine entries in top-to-bottom order; rebuilt from scratch by every getHeightExtDpi
        /// call.
        /// </summary>
        internal ArrayList printSplitLines;
        /// <summary>
        /// The printer line currently being filled, which is always the last one; indexing an empty
        /// list throws.
        /// </summary>
        private AjPrnLine CurrPrnLine
        {
            get
            {
                return (AjPrnLine)printSplitLines[printSplitLines.Count - 1];
            }
        }

        /// <summary>
        /// Decides which width and indent apply: the first-line values are used only while exactly
        /// one printer line exists.
        /// </summary>
        private bool firstPrinterLine()
        {
            return printSplitLines.Count == 1;
        }

        /// <summary>
        /// Every printer line after the first begins with an invisible soft line break, so the
        /// first line is the only one without that marker.
        /// </summary>
        private void addPrinterLine()
        {
            printSplitLines.Add(new AjPrnLine());
            if (!firstPrinterLine())
            {
                CurrPrnLine.addInvisible(new AjPrnSoftLinebreak());
            }
        }

        /// <summary>
        /// A line holding only its soft line break counts as empty. Callers use this so that an
        /// item too wide for a fresh line is not answered with yet another new line.
        /// </summary>
        private bool anythingPrintedInLine()
        {
            if (printSplitLines.Count == 0)
            {
                return false;
            }

            AjPrnLine pl = (AjPrnLine)printSplitLines[printSplitLines.Count - 1];
            if (pl.size() == 0)
            {
                return false;
            }

            if (pl.size() == 1 && pl.get_Renamed(0) is AjPrnSoftLinebreak)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Places text as one piece: if it would reach or pass the width, a new printer line is
        /// started, and the text is then added even if it is still too wide. Example: lineWidth 12,
        /// text 3, width 14 gives a new line with lineWidth 3.
        /// </summary>
        private void AddNonSplitAjText(Graphics g, AjText at, int objectNo, ref double lineWidthCm, double widthFirstLineCm, double widthRestOfLinesCm)
        {
            // The text is never cut, so its offset within the source string stays 0.
            int offsetInString = 0;
            double atWidthCm = at.getWidthCm(g);
            if (firstPrinterLine() && lineWidthCm + atWidthCm >= widthFirstLineCm || !firstPrinterLine() && lineWidthCm + atWidthCm >= widthRestOfLinesCm)
            {
                addPrinterLine();
                lineWidthCm = 0;
            }

            CurrPrnLine.add(g, at, objectNo, offsetInString);
            lineWidthCm = lineWidthCm + atWidthCm;
        }

        /// <summary>
        /// Word-wraps a text run across printer lines, adding pieces to the current line and
        /// updating lineWidthCm through ref. offsetInString records where each piece starts in the
        /// source text, so splitInPrnLine can cut the source item at a printer-line boundary.
        /// </summary>
        private void SplitAjText(Graphics g, AjText at, int objectNo, ref double lineWidthCm, double widthFirstLineCm, double widthRestOfLinesCm)
        {
            int offsetInString = 0;
            // The loop ends once the remainder is null or empty, or when the whole remainder fits.
            while (at != null && !at.getText().Equals(""))
            {
                double atWidthCm = at.getWidthCm(g);
                // Fitting means strictly narrower than the available width; reaching the width
                // exactly counts as overflow.
                if (firstPrinterLine() && lineWidthCm + atWidthCm < widthFirstLineCm
                     || !firstPrinterLine() && lineWidthCm + atWidthCm < widthRestOfLinesCm)
                {
                    CurrPrnLine.add(g, at, objectNo, offsetInString);
                    lineWidthCm = lineWidthCm + atWidthCm;
                    return;
                }

                // t doesn't fit
                AjText cutPart = (AjText)at.Clone(), t1 = (AjText)at.Clone(), cutPart2 = (AjText)at.Clone(), t2 = (AjText)at.Clone(), t3 = (AjText)at.Clone();
                // The code treats cutPart as the leading piece of the split and t1 as the rest of
                // the text.
                if (at.splitInWord(at, cutPart, t1))
                {
                    atWidthCm = cutPart.getWidthCm(g);
                    if (firstPrinterLine() && lineWidthCm + atWidthCm < widthFirstLineCm
                             || !firstPrinterLine() && lineWidthCm + atWidthCm < widthRestOfLinesCm)
                    {
                        // t3 keeps the longest accumulation that fits; it is copied from cutPart
                        // before each append, so after a break it holds the text without the piece
                        // that overflowed.
                        t3.setText(cutPart.getText());
                        bool fit = true;
                        // Greedily appends further pieces while the accumulated width still fits
                        // the current printer line.
                        while (t1.splitInWord(t1, cutPart2, t2))
                        {
                            t3.setText(cutPart.getText());
                            cutPart.appendText(cutPart2.getText());
                            atWidthCm = cutPart.getWidthCm(g);
                            fit = firstPrinterLine() && lineWidthCm + atWidthCm < widthFirstLineCm
                                     || !firstPrinterLine() && lineWidthCm + atWidthCm < widthRestOfLinesCm;
                            if (fit)
                            {
                                t1.setText(t2.getText());
                            }
                            else
                            {
                                break;
                            }
                        }

                        // The fitting prefix goes on the current line, and the remainder in t1 is
                        // laid out in the next round. The offset moves forward by the placed
                        // length so later pieces keep their position in the source string.
                        CurrPrnLine.add(g, t3, objectNo, offsetInString);
                        lineWidthCm = lineWidthCm + t3.getWidthCm(g);
                        at = t1;
                        offsetInString = offsetInString + t3.getText().Length;
                    }
                    else
                    {   // even cutPart didn't fit

                        // When the line already holds content, wrapping first and retrying the
                        // rejoined text on a fresh line is preferred over cutting inside the
                        // piece.
                        if (anythingPrintedInLine())
                        {   // first part of the line but not the first line
                            addPrinterLine();  // start a new line
                            lineWidthCm = 0;
                            at.setText(cutPart.getText() + t1.getText());
                        }
                        else
                        {
                            // On an empty line a piece wider than the line is cut character by
                            // character. The cut keeps the characters before the first prefix that
                            // overflows, and never fewer than one, so each round makes progress.
                            // Example: if "abcd" overflows but "abc" fits, "abc" is placed and "d"
                            // plus t1 becomes the remainder.
                            AjText fittingPart = (AjText)cutPart.Clone();
                            string s = cutPart.getText();
                            for (int t = 1; t <= s.Length; t++)
                            {
                                fittingPart.setText(s.Substring(0, t));
                                if (firstPrinterLine() && lineWidthCm + fittingPart.getWidthCm(g) > widthFirstLineCm
                                    || !firstPrinterLine() && lineWidthCm + fittingPart.getWidthCm(g) > widthRestOfLinesCm)
                                {
                                    fittingPart.setText(s.Substring(0, Math.Max(t - 1, 1)));
                                    CurrPrnLine.add(g, fittingPart, objectNo, offsetInString);
                                    lineWidthCm = lineWidthCm + fittingPart.getWidthCm(g);
                                    offsetInString = offsetInString + fittingPart.getText().Length;
                                    // The remainder is taken from the same cut point used for the
                                    // placed part, so no characters are lost or repeated.
                                    at.setText(cutPart.getText().Substring(Math.Max(t - 1, 1)) + t1.getText());
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Layout pass: assigns every item to printer lines and returns the total height in dpi.
        /// The current page and page count are needed because page-number fields are measured with
        /// their real values. printToReport and splitInPrnLine read the printer lines this builds,
        /// so call this first with the same widths.
        /// </summary>
        public virtual double getHeightExtDpi(Graphics g, double leftCm_FirstLine, double leftCm_RestOfLines, double widthFirstLineCm, double widthRestOfLinesCm, double rowHeight, bool useExactRowSpace, int page, int noOfPages)
        {
            // Clearing and then adding one line means the first printer line carries no soft line
            // break.
            this.printSplitLines.Clear();
            addPrinterLine();

            AjImageChar ic;
            double lineWidthCm = 0;
            // The loop index is passed as the object number, tying each printed piece back to its
            // position in this list.
            for (int i = 0; i < Count; i++)
            {
                if (this[i] is AjPageNo)
                {
                    // The stored item is cloned before the page values are set, so the item in
                    // this list is left unchanged.
                    AjPageNo pn = ((AjPageNo)this[i]).Clone() as AjPageNo;
                    pn.Page = page;
                    pn.MaxPage = noOfPages;
                    if (firstPrinterLine() && lineWidthCm + pn.getWidthCm(g) < widthFirstLineCm
                        || !firstPrinterLine() && lineWidthCm + pn.getWidthCm(g) < widthRestOfLinesCm)
                    {
                        CurrPrnLine.add(g, pn, i);
                        lineWidthCm += pn.getWidthCm(g);
                    }
                    else if (this.anythingPrintedInLine())
                    {
                        addPrinterLine();
                        CurrPrnLine.add(g, pn, i);
                        lineWidthCm = pn.getWidthCm(g);
                    }
                }
                else if (this[i] is AjImageChar)
                {
                    // An image character that would reach the width starts a new line and is then
                    // always added, even if it is still wider than that line.
                    ic = (AjImageChar)this[i];
                    if (firstPrinterLine() && lineWidthCm + ic.widthCm(g) >= widthFirstLineCm
                        || !firstPrinterLine() && lineWidthCm + ic.widthCm(g) >= widthRestOfLinesCm)
                    {
                        addPrinterLine();
                        lineWidthCm = 0;
                    }

                    CurrPrnLine.add(g, (AjImageChar)ic.Clone(), i);
                    lineWidthCm += ic.widthCm(g);
                }
                else if (this[i] is AjText)
                {
                    // Cloned because SplitAjText rewrites the text of the object it is given.
                    SplitAjText(g, (AjText)((AjText)this[i]).Clone(), i, ref lineWidthCm, widthFirstLineCm, widthRestOfLinesCm);
                }
                else if (this[i] is AjTOCIndexField)
                {
                    // Invisible entries take up no width.
                    CurrPrnLine.addInvisible(this[i]);
                }
                else if (this[i] is AjXbrlField)
                {
                    // An XBRL field is emitted as: any text outside the section as ordinary
                    // wrapped text, an opening section marker, the adjusted content, and a closing
                    // marker. The closing marker is built with a reference to the opening one.
                    var xbrlField = (AjXbrlField)this[i];
                    string sectionText = string.Empty;
                    string adjustedContent = xbrlField.GetAdjustedContent(out sectionText);

                    //the content in the XBRL field that does not belong to XBRL section will be outside the XBRL section tags

                    if (!string.IsNullOrEmpty(sectionText))
                    {
                        var outSectionText = (AjText)xbrlField.Text.Clone();
                        outSectionText.setText(sectionText);
                        SplitAjText(g, outSectionText, i, ref lineWidthCm, widthFirstLineCm, widthRestOfLinesCm);
                    }

                    var xbrlSection = new AjXbrlSection(xbrlField);
                    CurrPrnLine.addInvisible(xbrlSection);

                    var at = (AjText)xbrlField.Text.Clone();
                    at.setText(adjustedContent);
                    // Content of "nonFraction" elements is kept whole so that a value is never
                    // broken across printer lines.
                    if(AjXbrlField.getXbrlElementType(xbrlField.xbrlAttr).Contains("nonFraction"))
                    {
                        AddNonSplitAjText(g, at, i, ref lineWidthCm, widthFirstLineCm, widthRestOfLinesCm);
                    } else
                        SplitAjText(g, at, i, ref lineWidthCm, widthFirstLineCm, widthRestOfLinesCm);
                    CurrPrnLine.addInvisible(new AjXbrlSection("", "", false, xbrlSection));
                }
                else if (this[i] is AjXbrlSection)
                {
                    CurrPrnLine.addInvisible(this[i]);
                }
                else if (this[i] is AjTab)
                {
                    AjTab tab;
                    // cw is the current position measured from the paragraph's left edge,
                    // including the indent of the printer line being filled; the next tab stop is
                    // looked up from there.
                    double cw = lineWidthCm + (firstPrinterLine() ? leftCm_FirstLine : leftCm_RestOfLines);
                    AjTabDefinition td = parent.getNextTabOffsetInCm(cw);

                    switch (td.tabType)
                    {
                        case (TAB_LEFT):
                            {
                                // Left tab: the tab spans the gap to the stop. Example: indent 1,
                                // lineWidth 3 gives cw 4; with a stop at 6 the tab is 2 cm and
                                // lineWidth becomes 5.
                                double currentTabWidth = td.PositionCm - cw;
                                lineWidthCm += currentTabWidth;
                                // If the tab pushes past the width, layout restarts on a new
                                // printer line and the tab is recomputed from that line's indent.
                                // If even that tab does not fit, another line is added and the tab
                                // is left out.
                                if (firstPrinterLine() && lineWidthCm >= widthFirstLineCm || !firstPrinterLine() && lineWidthCm >= widthRestOfLinesCm)
                                {
                                    addPrinterLine();
                                    lineWidthCm = 0;
                                    cw = lineWidthCm + (firstPrinterLine() ? leftCm_FirstLine : leftCm_RestOfLines);
                                    td = parent.getNextTabOffsetInCm(cw);
                                    currentTabWidth = td.PositionCm - cw;
                                    lineWidthCm = currentTabWidth;
                                    if (firstPrinterLine() && lineWidthCm < widthFirstLineCm || !firstPrinterLine() && lineWidthCm < widthRestOfLinesCm)
                                    {
                                        tab = (AjTab)((AjTab)this[i]).Clone();
                                        tab.PrinterInfoCm = currentTabWidth;
                                        CurrPrnLine.add(g, tab, i);
                                    }
                                    else
                                    {
                                        addPrinterLine();
                                        lineWidthCm = 0;
                                    }
                                }
                                else
                                {
                                    tab = (AjTab)((AjTab)this[i]).Clone();
                                    tab.PrinterInfoCm = currentTabWidth;
                                    CurrPrnLine.add(g, tab, i);
                                }
                            }

                            break;
                        case (TAB_CENTER):
                            {
                                // Center tab: the tab is shortened by half the width of the
                                // following text, so that text is centered on the stop. Example: a
                                // gap of 4 and text of 2 gives a 3 cm tab, and the text spans 3 to
                                // 5, centered on 4. When half the text does not fit, the tab gets
                                // width 0 and lineWidthCm is not changed.
                                double currentTabWidth = td.PositionCm - cw;
                                // Measures only the text and page numbers that come directly after
                                // the tab, up to the next item of any other kind.
                                double textBeforeNextTabWidthCm = getTextWidthToNextTabCm(g, i + 1, page, noOfPages);
                                if ((textBeforeNextTabWidthCm / 2.0) < currentTabWidth)
                                {
                                    lineWidthCm += currentTabWidth - textBeforeNextTabWidthCm / 2;
                                    tab = (AjTab)((AjTab)this[i]).Clone();
                                    tab.PrinterInfoCm = currentTabWidth - textBeforeNextTabWidthCm / 2;
                                    CurrPrnLine.add(g, tab, i);
                                }
                                else
                                {
                                    tab = (AjTab)((AjTab)this[i]).Clone();
                                    CurrPrnLine.add(g, tab, i);
                                    tab.PrinterInfoCm = 0;
                                }
                            }

                            break;
                        case (TAB_RIGHT):
                            {
                                // Right tab: the tab is shortened by the full text width, so the
                                // text ends at the stop. Example: a gap of 5 and text of 2 gives a
                                // 3 cm tab.
                                double currentTabWidth = td.PositionCm - cw;
                                double textBeforeNextTabWidthCm = getTextWidthToNextTabCm(g, i + 1, page, noOfPages);
                                if (textBeforeNextTabWidthCm < currentTabWidth)
                                {
                                    lineWidthCm += currentTabWidth - textBeforeNextTabWidthCm;
                                    tab = (AjTab)((AjTab)this[i]).Clone();
                                    tab.PrinterInfoCm = currentTabWidth - textBeforeNextTabWidthCm;
                                    CurrPrnLine.add(g, tab, i);
                                }
                                else
                                {
                                    tab = (AjTab)((AjTab)this[i]).Clone();
                                    CurrPrnLine.add(g, tab, i);
                                    tab.PrinterInfoCm = 0;
                                }
                            }

                            break;
                        case (TAB_DEC):
                            {
                                // Decimal tab: only the width up to the first comma counts, so the
                                // comma lines up on the stop.
                                double currentTabWidth = td.PositionCm - cw;
                                double textBeforeNextTabWidthCm = getTextWidthToNextTabOrDecSeparatorCm(g, i + 1);
                                if (textBeforeNextTabWidthCm < currentTabWidth)
                                {
                                    lineWidthCm += currentTabWidth - textBeforeNextTabWidthCm;
                                    tab = (AjTab)((AjTab)this[i]).Clone();
                                    tab.PrinterInfoCm = currentTabWidth - textBeforeNextTabWidthCm;
                                    CurrPrnLine.add(g, tab, i);
                                }
                                else
                                {
                                    tab = (AjTab)((AjTab)this[i]).Clone();
                                    CurrPrnLine.add(g, tab, i);
                                    tab.PrinterInfoCm = 0;
                                }
                            }

                            break;
                    }
                }
            }

            // The total is the sum of the printer line heights, each computed with the row height
            // and the exact-spacing flag.
            heightDpi = 0;
            for (int i = 0; i < printSplitLines.Count; i++)
            {
                heightDpi += ((AjPrnLine)printSplitLines[i]).getHeightDpi(rowHeight, useExactRowSpace);
            }

            if (heightDpi == 0)
            {   // all lines in paragraph are empty, use font height
                // Falls back to the height of the parent paragraph's font in regular style. The
                // Font is disposed at once because only its height is needed.
                Font f = new Font(this.parent.FontName, this.parent.FontSize, FontStyle.Regular);
                heightDpi = f.GetHeight(g);
                f.Dispose();
            }

            return heightDpi;
        }


        /// <summary>
        /// Sums the widths of text, page numbers and images; tabs and invisible items add nothing.
        /// </summary>
        public virtual double getLineTotalWidthDpi(Graphics g, AjPrnLine pl)
        {
            double widthDpi = 0;
            for (int i = 0; i < pl.size(); i++)
            {
                if (pl.get_Renamed(i) is AjPageNo)
                {
                    // Page numbers are measured through the graphics context; the other text and
                    // the images use their stored dpi widths.
                    widthDpi += ((AjPageNo)pl.get_Renamed(i)).getWidthDpi(g);
                }
                else if (pl.get_Renamed(i) is AjText)
                {
                    widthDpi += ((AjText)pl.get_Renamed(i)).getWidthDpi();
                }
                else if (pl.get_Renamed(i) is AjImageChar)
                {
                    widthDpi += ((AjImageChar)pl.get_Renamed(i)).WidthDpi;
                }
            }

            return widthDpi;
        }

        private void drawStrikethrough(Graphics g, AjText at, float x, float y)
        {
        }

        private void drawString(Graphics g, float x, float y, AjText at, double maxAscent, double maxDescent)
        {
        }

        /// <summary>
        /// Walks the printer lines from topDpi and places their items. Each justification mode
        /// picks a starting x, advances x by each item's dpi width, and moves y down by each line's
        /// height. The return value is the summed height. Page-number items get the current page
        /// values before they are placed. Only left justification advances past tabs, using their
        /// PrinterLeftSpaceDpi; the other modes pass over AjTab items.
        /// </summary>
        public virtual double printToReport(Graphics g, double leftCm_FirstLine, double leftCm_restOfLines, double widthFirstLineCm, double widthRestOfLinesCm, double topDpi, double rowSpace, bool useExactRowSpace, int justify, int page, int noOfPages, bool moreLinesInParagraph)
        {
            double yPosDpi = topDpi;
            double totalHeightDpi = 0;
            double xPosDpi;
            double totalWidthDpi;
            double spaceBetweenWords;
            AjText at;
            for (int i = 0; i < printSplitLines.Count; i++)
            {
                AjPrnLine pl = (AjPrnLine)printSplitLines[i];
                if (justify == JUSTIFY_CENTER)
                {
                    totalWidthDpi = getLineTotalWidthDpi(g, pl);
                    // Only the first printer line can have an indent that differs from the rest.
                    if (i == 0 && leftCm_FirstLine != leftCm_restOfLines)
                    {
                        if (leftCm_FirstLine < leftCm_restOfLines)
                        {
                            // When the first line starts left of the other lines, it is centered
                            // in the rest-of-lines area. If it is wider than that area, it is
                            // instead aligned to the area's right end.
                            if (totalWidthDpi > AjPaperSize.getDpiFromCm(widthRestOfLinesCm))
                            {
                                xPosDpi = AjPaperSize.getDpiFromCm(leftCm_restOfLines + widthRestOfLinesCm) - totalWidthDpi;
                            }
                            else
                            {
                                xPosDpi = AjPaperSize.getDpiFromCm(leftCm_restOfLines) + AjPaperSize.getDpiFromCm(widthRestOfLinesCm) / 2.0 - totalWidthDpi / 2.0;
                            }
                        }
                        else
                        {   // leftCm1>leftCm2 the left starter becomes a tab
                            if (widthRestOfLinesCm - 2 * AjPaperSize.getDpiFromCm(leftCm_FirstLine - leftCm_restOfLines) < totalWidthDpi)
                            {
                                xPosDpi = AjPaperSize.getDpiFromCm(leftCm_FirstLine);
                            }
                            else
                            {
                                xPosDpi = AjPaperSize.getDpiFromCm(leftCm_restOfLines) + AjPaperSize.getDpiFromCm(widthRestOfLinesCm) / 2.0 - totalWidthDpi / 2.0;
                            }
                        }
                    }
                    else
                    {
                        // Centers within the rest-of-lines area. Example: an area starting at 100
                        // dpi and 1000 dpi wide, with a 400 dpi line, gives x = 100 + 500 - 200 =
                        // 400.
                        xPosDpi = AjPaperSize.getDpiFromCm(leftCm_restOfLines) + AjPaperSize.getDpiFromCm(widthRestOfLinesCm) / 2.0 - totalWidthDpi / 2.0;
                    }

                    for (int j = 0; j < pl.size(); j++)
                    {
                        if (pl.get_Renamed(j) is AjText)
                        {
                            at = (AjText)pl.get_Renamed(j);
                            if (at is AjPageNo)
                            {
                                AjPageNo pn = (AjPageNo)(Object)at;
                                pn.Page = page;
                                pn.MaxPage = noOfPages;
                            }

                            drawString(g, (float)xPosDpi, (float)(yPosDpi + pl.Ascent), at, pl.Ascent, pl.DescentLeading);
                            xPosDpi = xPosDpi + at.getWidthDpi();
                        }
                        else if (pl.get_Renamed(j) is AjImageChar)
                        {
                            ((AjImageChar)pl.get_Renamed(j)).drawInText(g, xPosDpi, yPosDpi, pl.maxAscent);
                            xPosDpi = xPosDpi + ((AjImageChar)pl.get_Renamed(j)).WidthDpi;
                        }
                    }
                }
                else if (justify == JUSTIFY_RIGHT)
                {
                    totalWidthDpi = getLineTotalWidthDpi(g, pl);
                    // Right edge of the rest-of-lines area; the first line uses the same edge.
                    xPosDpi = AjPaperSize.getDpiFromCm(leftCm_restOfLines + widthRestOfLinesCm) - totalWidthDpi;
                    for (int j = 0; j < pl.size(); j++)
                    {
                        if (pl.get_Renamed(j) is AjText)
                        {
                            at = (AjText)pl.get_Renamed(j);
                            if (at is AjPageNo)
                            {
                                AjPageNo pn = (AjPageNo)(Object)at;
                                pn.Page = page;
                                pn.MaxPage = noOfPages;
                            }

                            drawString(g, (float)xPosDpi, (float)(yPosDpi + pl.Ascent), at, pl.Ascent, pl.DescentLeading);
                            xPosDpi = xPosDpi + at.getWidthDpi();
                        }
                        else if (pl.get_Renamed(j) is AjImageChar)
                        {
                            ((AjImageChar)pl.get_Renamed(j)).drawInText(g, xPosDpi, yPosDpi, pl.maxAscent);
                            xPosDpi = xPosDpi + ((AjImageChar)pl.get_Renamed(j)).WidthDpi;
                        }
                    }
                }
                else if (justify == JUSTIFY_BLOCK)
                {
                    // Stretches every printer line except the paragraph's final one;
                    // moreLinesInParagraph says that the last printer line here is not the final
                    // one.
                    if (i < printSplitLines.Count - 1 || moreLinesInParagraph)
                    {   // all but the last lines are blocked
                        double availableSpaceDpi = AjPaperSize.getDpiFromCm(i == 0 ? widthFirstLineCm : widthRestOfLinesCm);
                        totalWidthDpi = getLineTotalWidthDpi(g, pl);
                        double extraSpaceDpi = availableSpaceDpi - totalWidthDpi;
                        if (pl.size() > 1)
                        {
                            // Spreads the leftover space evenly over the gaps after each entry.
                            // Example: 1000 dpi available, 800 used and 5 entries gives 50 dpi per
                            // gap. A single entry gets no extra space.
                            spaceBetweenWords = extraSpaceDpi / (double)(pl.size() - 1);
                        }
                        else
                        {
                            spaceBetweenWords = 0;
                        }
                    }
                    else
                    {
                        spaceBetweenWords = 0;
                    }

                    // Starts at the indent of the printer line, as left justification does.
                    xPosDpi = AjPaperSize.getDpiFromCm(i == 0 ? leftCm_FirstLine : leftCm_restOfLines);
                    for (int j = 0; j < pl.size(); j++)
                    {
                        if (pl.get_Renamed(j) is AjText)
                        {
                            at = (AjText)pl.get_Renamed(j);
                            if (at is AjPageNo)
                            {
                                AjPageNo pn = (AjPageNo)(Object)at;
                                pn.Page = page;
                                pn.MaxPage = noOfPages;
                            }

                            drawString(g, (float)xPosDpi, (float)(yPosDpi + pl.Ascent), at, pl.Ascent, pl.DescentLeading);
                            xPosDpi = xPosDpi + at.getWidthDpi() + spaceBetweenWords;
                        }
                        else if (pl.get_Renamed(j) is AjImageChar)
                        {
                            ((AjImageChar)pl.get_Renamed(j)).drawInText(g, xPosDpi, yPosDpi, pl.maxAscent);
                            xPosDpi = xPosDpi + ((AjImageChar)pl.get_Renamed(j)).WidthDpi + spaceBetweenWords;
                        }
                    }
                }
                else if (justify == JUSTIFY_LEFT)
                {
                    // Left justification is the only mode in which tabs move x, using the space
                    // that layout stored in each tab.
                    xPosDpi = AjPaperSize.getDpiFromCm(i == 0 ? leftCm_FirstLine : leftCm_restOfLines);
                    for (int j = 0; j < pl.size(); j++)
                    {
                        object o = pl.get_Renamed(j);
                        if (o is AjPageNo)
                        {
                            AjPageNo pn = (AjPageNo)o;
                            pn.Page = page;
                            pn.MaxPage = noOfPages;
                        }

                        if (o is AjText)
                        {
                            at = (AjText)o;
                            drawString(g, (float)xPosDpi, (float)(yPosDpi + pl.Ascent), at, pl.Ascent, pl.DescentLeading);
                            xPosDpi = xPosDpi + at.getWidthDpi();
                        }
                        else if (o is AjTab)
                        {
                            AjTab tab = (AjTab)o;
                            xPosDpi = xPosDpi + tab.PrinterLeftSpaceDpi;
                        }
                        else if (pl.get_Renamed(j) is AjImageChar)
                        {
                            ((AjImageChar)pl.get_Renamed(j)).drawInText(g, xPosDpi, yPosDpi, pl.maxAscent);
                            xPosDpi = xPosDpi + ((AjImageChar)pl.get_Renamed(j)).WidthDpi;
                        }
                    }
                }

                // Line height uses rowSpace here, which should match the rowHeight given to
                // getHeightExtDpi so that placement agrees with the measured height.
                yPosDpi = yPosDpi + pl.getHeightDpi(rowSpace, useExactRowSpace);
                totalHeightDpi = totalHeightDpi + pl.getHeightDpi(rowSpace, useExactRowSpace);
            }

            return totalHeightDpi;
        }


        /// <summary>
        /// Sums the widths of consecutive text items from index onward, stopping at the first
        /// non-text item or at the first comma. For the item with the comma, only the part before
        /// it counts. Example: "12,50" contributes the width of "12". The separator is always a
        /// comma.
        /// </summary>
        internal virtual double getTextWidthToNextTabOrDecSeparatorCm(Graphics g, int index)
        {
            double retur = 0;
            for (int i = index; i < Count; i++)
            {
                if (this[i] is AjText)
                {
                    AjText at = (AjText)this[i];
                    int decSepIndex = at.getText().IndexOf(System.Convert.ToString(','));
                    if (decSepIndex < 0)
                    {
                        retur = retur + at.getWidthCm(g);
                    }
                    else
                    {   // found decimal separator
                        retur = retur + at.getWidthOnTextCm(g, at.getText().Substring(0, decSepIndex));
                        return retur;
                    }
                }
                else
                {
                    return retur;
                }
            }

            return retur;
        }

        /// <summary>
        /// Sums the widths of consecutive text and page-number items from index onward, stopping at
        /// the first item of another kind. Page numbers are measured with their real values.
        /// </summary>
        internal virtual double getTextWidthToNextTabCm(Graphics g, int index, int page, int noOfPages)
        {
            double retur = 0;
            for (int i = index; i < Count; i++)
            {
                if (this[i] is AjPageNo)
                {
                    AjPageNo an = this[i] as AjPageNo;
                    // Unlike in getHeightExtDpi, the page values are written into the stored item
                    // itself rather than into a clone.
                    an.page = page;
                    an.MaxPage = noOfPages;
                    retur = retur + an.getWidthCm(g);
                }
                else if (this[i] is AjText)
                {
                    retur = retur + ((AjText)this[i]).getWidthCm(g);
                }
                else
                {
                    return retur;
                }
            }

            return retur;
        }

        /// <summary>
        /// Moves every item from the start of printer line prnLine onward into a new AjLine for
        /// pargraph, and this line keeps the earlier items. It relies on the object numbers and
        /// offsets from the last getHeightExtDpi, so this list must not have changed since then.
        /// </summary>
        internal virtual AjLine splitInPrnLine(int prnLine, AjParagraph pargraph)
        {
            AjPrnLine pl = (AjPrnLine)printSplitLines[prnLine];
            AjLine newLine = new AjLine(pargraph);
            int i = 0;
            int sourceIndex = pl.getObjectNo(i);
            int stringIndex = pl.getStringIndex(i);
            // Entries with object number -1 are skipped in the search for the first entry that
            // points back into this list.
            while (sourceIndex == -1 && i < pl.items.Count - 1)
            {
                i++;
                sourceIndex = pl.getObjectNo(i);
                stringIndex = pl.getStringIndex(i);
            }

            // If the printer line holds no such entry, sourceIndex becomes Count and nothing is
            // moved.
            if (sourceIndex == -1)
            {
                sourceIndex = Count;
                stringIndex = 0;
            }

            // When the printer line starts partway through a text item, that item is cut: this
            // line keeps the prefix and the new line receives the suffix. Example: item 3 "Hello
            // world" with offset 6 leaves "Hello " here and moves "world" ahead of items 4 onward.
            if (stringIndex > 0 && this[sourceIndex] is AjText)
            {
                // split of first part of string and add to newLine
                AjText at = (AjText)this[sourceIndex];
                AjText txt = (AjText)at.Clone();
                txt.setText(txt.getText().Substring(stringIndex));
                at.setText(at.getText().Substring(0, stringIndex));
                newLine.Add(txt);
                sourceIndex++;
            }

            // Each RemoveAt shifts the following items down, so the same index is read until the
            // tail is gone.
            while (sourceIndex < Count)
            {
                Object os = this[sourceIndex];
                RemoveAt(sourceIndex);
                newLine.Add(os);
            }

            return newLine;
        }

        /// <summary>
        /// True as soon as any item is an AjTab; false for an empty line.
        /// </summary>
        public bool containsTab()
        {
            IEnumerator iterator = GetEnumerator();
            while (iterator.MoveNext())
            {
                if (iterator.Current is AjTab)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Enumerates the printer lines built by the last layout pass.
        /// </summary>
        public IEnumerator GetPrintSplitLinesEnumerator()
        {
            return new AjPrnObjectEnumerator(this.printSplitLines);
        }
    }
}
