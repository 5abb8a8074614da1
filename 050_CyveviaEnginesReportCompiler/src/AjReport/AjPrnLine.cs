using System.Collections;
using System.Drawing;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    /// <summary>
    /// One printed row of an AjLine: its items in order (visible ones with the index of their
    /// source item in the line and the character offset they start at, invisible ones with -1)
    /// and the font metrics of the tallest item.
    /// </summary>
    public class AjPrnLine
    {
        private class Entry
        {
            internal object item;
            internal int objectNo;
            internal int stringIndex;
        }

        internal ArrayList items = new ArrayList();
        /// <summary>Largest ascent of the row (font metrics as SupportClass gives them).</summary>
        internal double maxAscent;
        /// <summary>Largest descent plus leading of the row.</summary>
        private double maxDescentLeading;
        /// <summary>Line spacing of the row's tallest font, in points; 0 for a row without text.</summary>
        internal double lineHeight;

        public double Ascent
        {
            get { return maxAscent; }
        }

        public double DescentLeading
        {
            get { return maxDescentLeading; }
        }

        public int size()
        {
            return items.Count;
        }

        public object get_Renamed(int index)
        {
            return ((Entry)items[index]).item;
        }

        public int getObjectNo(int index)
        {
            return index < items.Count ? ((Entry)items[index]).objectNo : -1;
        }

        public int getStringIndex(int index)
        {
            return index < items.Count ? ((Entry)items[index]).stringIndex : 0;
        }

        public void add(Graphics g, object item, int objectNo)
        {
            add(g, item, objectNo, 0);
        }

        public void add(Graphics g, object item, int objectNo, int offsetInString)
        {
            items.Add(new Entry { item = item, objectNo = objectNo, stringIndex = offsetInString });
            if (item is AjText)
            {
                Font f = ((AjText)item).Font;
                double ascent = SupportClass.GetAscent(f);
                double lineSpacing = SupportClass.GetLineSpacing(f);
                setMetrics(ascent, lineSpacing - ascent, lineSpacing);
            }
            else if (item is AjImageChar)
            {
                AjImageChar ic = (AjImageChar)item;
                setMetrics(ic.getAscent(g), ic.getDescentLeading(g), 0);
            }
        }

        private void setMetrics(double ascent, double descentLeading, double heightPt)
        {
            if (ascent > maxAscent)
                maxAscent = ascent;
            if (descentLeading > maxDescentLeading)
                maxDescentLeading = descentLeading;
            if (heightPt > lineHeight)
                lineHeight = heightPt;
        }

        /// <summary>Adds an item that takes no room on the row (soft break, bookmark, XBRL marker).</summary>
        public void addInvisible(object item)
        {
            items.Add(new Entry { item = item, objectNo = -1, stringIndex = 0 });
        }

        /// <summary>
        /// The row's height: with an exact row space that space (in points, as dpi), otherwise the
        /// font height times the row space factor.
        /// </summary>
        public double getHeightDpi(double rowSpace, bool useExactRowSpace)
        {
            if (useExactRowSpace)
                return rowSpace;
            return (maxAscent + maxDescentLeading) * (rowSpace > 0 ? rowSpace : 1.0);
        }
    }
}
