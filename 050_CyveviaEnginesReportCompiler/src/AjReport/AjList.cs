/*
 * Models a numbered or bulleted list whose entries are AjListItem objects, and computes the marker
 * text for each entry. getHeightDpi assigns each item its number string, pushes indent and format
 * settings into the items, and caches the summed height. printToReport stacks the items from top
 * to bottom. canSplitVert and splitVert use the cached heights to carry items that do not fit into
 * a continuation list. Nested lists receive their level and the enclosing numbers from their
 * parent item through setListLevels, so getHeightDpi must run before printing or splitting.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    public class AjList : AjPrintObjectInterface
    {
        /// <summary>
        /// Only NUMBER_SEQUENCE produces number text; the circle and square sequences switch the
        /// list font to a symbol font in the Sequence setter.
        /// </summary>
        public const int NUMBER_SEQUENCE = 0;
        public const int CIRCLE_SEQUENCE = 1;
        public const int SQUARE_SEQUENCE = 2;
        public const String BETWEEN_LEVEL = ".";
        public const int MAX_LEVELS = 5;
        /// <summary>
        /// Holds the number string of each level at index level - 1. Outer levels are copied in
        /// from the parent list, and the current level is written for each item in getHeightDpi.
        /// </summary>
        internal String[] prevLevelNumbers = new String[5];
        /// <summary>
        /// Joins the numbers of up to DisplayLevels levels ending at listLevel, outermost first and
        /// separated by dots, then adds the prefix and suffix. Example: level 3, DisplayLevels 2,
        /// numbers "1", "2", "4" and suffix ")" give "2.4)".
        /// </summary>
        private string FormatedLevelNumbers
        {
            get
            {
                String retur = "";
                for (int i = 0; i < DisplayLevels && (listLevel - i - 1 > -1); i++)
                {
                    retur = prevLevelNumbers[listLevel - i - 1] + (i > 0 ? "." : "") + retur;
                }

                return numPrefix + retur + numSuffix;
            }
        }

        /// <summary>
        /// splitVert hands this same object to the continuation list, so font changes made through
        /// either list affect both.
        /// </summary>
        internal AjFontTemplate fontTemplate;
        internal int heightOfImagePT = 5;
        internal int sequence;
        internal double indentLeftCm;
        internal bool hardPageBreakBeforeObject;
        internal String numFormat = "1";
        internal String numPrefix = "";
        internal String numSuffix = "";
        internal int listLevel = 1;
        internal int displayLevels = 1;
        /// <summary>
        /// Number given to the first item; a continuation list starts where the split happened.
        /// </summary>
        internal int firstItemNo = 1;
        /// <summary>
        /// Gap between the marker and the item text; it becomes the hanging indent of each item's
        /// first paragraph.
        /// </summary>
        internal double spaceToTextCm = 0.7;
        internal ArrayList listItems;
        /// <summary>
        /// Cached by getHeightDpi and read by splitVert and printToReport.
        /// </summary>
        internal double heightDpi;
        public virtual bool HardPageBreakBeforeObject
        {
            get
            {
                return this.hardPageBreakBeforeObject;
            }

            set
            {
                this.hardPageBreakBeforeObject = value;
            }
        }

        public virtual int Sequence
        {
            get
            {
                return this.sequence;
            }

            // Bullet sequences change the font, but setting NUMBER_SEQUENCE later does not restore
            // the earlier font.
            set
            {
                this.sequence = value;
                if (value == CIRCLE_SEQUENCE)
                {
                    FontName = "Symbol";
                    GenericFontFamily = "roman";
                    return;
                }

                if (value == SQUARE_SEQUENCE)
                {
                    FontName = "Wingdings";
                }
            }
        }

        public virtual AjFontTemplate FontTemplate
        {
            get
            {
                return fontTemplate;
            }
        }

        public virtual string GenericFontFamily
        {
            get
            {
                return fontTemplate.GenericFontFamily;
            }
            set
            {
                fontTemplate.GenericFontFamily = value;
            }
        }

        public virtual string FontName
        {
            get
            {
                return fontTemplate.FontName;
            }
            set
            {
                fontTemplate.FontName = value;
            }
        }

        public virtual int FontSize
        {
            get
            {
                return fontTemplate.FontSize;
            }
            set
            {
                fontTemplate.FontSize = value;
            }
        }

        public virtual AjFontTemplate.FontState Bold
        {
            get
            {
                return fontTemplate.Bold;
            }
        }

        public virtual AjFontTemplate.FontState Italic
        {
            get
            {
                return fontTemplate.Italic;
            }
        }

        public virtual double IndentLeftCm
        {
            get
            {
                return indentLeftCm;
            }
            set
            {
                indentLeftCm = value;
            }
        }

        public virtual double SpaceToTextCm
        {
            get
            {
                return spaceToTextCm;
            }
            set
            {
                spaceToTextCm = value;
            }
        }

        public virtual string NumFormat
        {
            get
            {
                return numFormat;
            }
            set
            {
                numFormat = value;
            }
        }

        public virtual string NumPrefix
        {
            get
            {
                return numPrefix;
            }
            set
            {
                numPrefix = value;
            }
        }

        public virtual string NumSuffix
        {
            get
            {
                return numSuffix;
            }
            set
            {
                numSuffix = value;
            }
        }

        public virtual int DisplayLevels
        {
            get
            {
                return displayLevels;
            }
            set
            {
                displayLevels = value;
            }
        }

        public AjList()
        {
            listItems = new ArrayList();
            // Every font property of the list reads and writes this template, so it must exist
            // before any of them is used.
            fontTemplate = new AjFontTemplate((AjFontTemplate)null);
        }

        /// <summary>
        /// Sets the back-reference that the item uses to reach the list font template when it
        /// formats its marker.
        /// </summary>
        public virtual void addListItem(AjListItem listItem)
        {
            listItems.Add(listItem);
            listItem.parentList = this;
        }

        /// <summary>
        /// Repeats c howMany times; zero or a negative count gives an empty string.
        /// </summary>
        private String padChar(char c, int howMany)
        {
            String retur = "";
            for (; howMany > 0; howMany--)
            {
                retur += System.Convert.ToString(c);
            }

            return retur;
        }


        /// <summary>
        /// Maps a 0-based number to a capital letter, repeated once more for each full cycle of 26.
        /// Examples: 0 gives "A", 25 gives "Z", 26 gives "AA", 27 gives "BB".
        /// </summary>
        private String formatFieldType_A(int number)
        {
            return padChar((char)(65 + number % 26), number / 26 + 1);
        }

        /// <summary>
        /// Lowercase variant of formatFieldType_A; 0 gives "a".
        /// </summary>
        private String formatFieldType_a(int number)
        {
            return padChar((char)(97 + number % 26), number / 26 + 1);
        }

        /// <summary>
        /// Only the number sequence produces text, and only for the formats "1", "A" and "a"; any
        /// other format, and every bullet sequence, gives an empty string.
        /// </summary>
        private String getLevelString(int itemNo)
        {
            if (this.sequence == NUMBER_SEQUENCE)
            {
                if (numFormat == "1")
                {
                    return System.Convert.ToString(itemNo);
                }
                else if (numFormat == "A")
                {
                    return formatFieldType_A(itemNo - 1);
                }
                else if (numFormat == "a")
                {
                    return formatFieldType_a(itemNo - 1);
                }
                return "";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// For each item, the number firstItemNo + i is stored at the current level before the item
        /// is formatted, so both the marker text and any nested lists see it. The list font size is
        /// passed where the item expects an image height.
        /// </summary>
        public virtual double getHeightDpi(Graphics g, double leftCm, double widthCm, int page, int noOfPages)
        {
            heightDpi = 0;
            for (int i = 0; i < listItems.Count; i++)
            {
                prevLevelNumbers[listLevel - 1] = getLevelString(firstItemNo + i);
                ((AjListItem)listItems[i]).setIndentAndFormats(this.indentLeftCm, this.spaceToTextCm, this.sequence, this.fontTemplate.FontSize, FormatedLevelNumbers, listLevel, prevLevelNumbers);
                heightDpi += ((AjListItem)listItems[i]).getHeightDpi(g, leftCm, widthCm, page, noOfPages);
            }

            return heightDpi;
        }

        public virtual void setAttributes(Boolean on, int attributes)
        {
            fontTemplate.setAttributes(on, attributes);
        }

        /// <summary>
        /// Splitting is possible only when the list has items and its first item fits in the given
        /// height on its own.
        /// </summary>
        public virtual Boolean canSplitVert(double heightDpi)
        {
            return listItems.Count > 0 && ((AjListItem)listItems[0]).heightDpi < heightDpi;
        }

        public virtual Boolean getKeepWithNext()
        {
            return false;
        }

        /// <summary>
        /// Each item's return value moves topDpi down. The result is the height cached by
        /// getHeightDpi, not a sum taken here.
        /// </summary>
        public virtual double printToReport(Graphics g, double leftCm, double topDpi, double widthCm, int page, int noOfPages)
        {
            for (int i = 0; i < listItems.Count; i++)
            {
                topDpi += ((AjListItem)listItems[i]).printToReport(g, leftCm, topDpi, widthCm, page, noOfPages);
            }

            return heightDpi;
        }

        /// <summary>
        /// Copies the strings rather than keeping the parent's array, so later number changes in
        /// the parent reach this list only through another call.
        /// </summary>
        internal virtual void setListLevels(int level, String[] prevLevelNumbers)
        {
            this.listLevel = level;
            for (int i = 0; i < prevLevelNumbers.Length; i++)
            {
                this.prevLevelNumbers[i] = prevLevelNumbers[i];
            }
        }

        /// <summary>
        /// Keeps the items that fit wholly within heightDpi and moves the rest into a new list,
        /// which keeps the format and level settings and continues the numbering. Returns null when nothing needs
        /// splitting.
        /// </summary>
        public virtual AjPrintObjectInterface splitVert(double heightDpi)
        {
            if (this.heightDpi > heightDpi)
            {
                double totalHeightDpi = 0;

                int i = 0;
                for (; i < listItems.Count; i++)
                {
                    AjListItem li = (AjListItem)listItems[i];
                    // Stops at the first item whose cumulative height reaches the limit. Example:
                    // items of 100, 150 and 200 with a limit of 300 keep two items, a height of
                    // 250, and the continuation numbering starts at firstItemNo + 2. If the first
                    // item alone reaches the limit, every item moves.
                    if (totalHeightDpi + li.heightDpi >= heightDpi)
                    {
                        break;
                    }

                    totalHeightDpi += li.heightDpi;
                }

                this.heightDpi = totalHeightDpi;
                AjList newList = new AjList();
                newList.fontTemplate = this.fontTemplate;
                newList.sequence = this.sequence;
                newList.indentLeftCm = this.indentLeftCm;
                newList.spaceToTextCm = this.spaceToTextCm;
                newList.numFormat = this.numFormat;
                newList.numPrefix = this.numPrefix;
                newList.numSuffix = this.numSuffix;
                newList.displayLevels = this.displayLevels;
                newList.heightOfImagePT = this.heightOfImagePT;
                newList.firstItemNo = this.firstItemNo + i;
                newList.setListLevels(this.listLevel, this.prevLevelNumbers);
                // Removing at the same index shifts the remaining items down until all of them
                // have moved.
                while (i < listItems.Count)
                {
                    AjListItem li = (AjListItem)listItems[i];
                    listItems.RemoveAt(i);
                    newList.addListItem(li);
                }

                return newList;
            }

            return null;
        }

        public virtual IEnumerator getlistItemsIterator()
        {
            return listItems.GetEnumerator();
        }

    }
}
