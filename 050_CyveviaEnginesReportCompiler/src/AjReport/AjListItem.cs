/*
 * Represents one list entry as an ordered sequence of paragraphs and nested lists. The owning
 * AjList calls setIndentAndFormats before measuring the item with getHeightDpi and placing it with
 * printToReport. Only the first setIndentAndFormats call has an effect: the first paragraph gets a
 * hanging indent and the list marker, later paragraphs line up with the text, and nested lists
 * move one level deeper. Heights are summed through AjPrintObjectInterface, so every child must
 * implement it.
 */
using System;
using System.Collections;
using System.Drawing;
namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    public class AjListItem
    {
        internal ArrayList items;
        internal AjList parentList;
        internal double heightDpi;
        /// <summary>
        /// Cleared after the first setIndentAndFormats call, so later calls leave indents and
        /// marker text as they are.
        /// </summary>
        internal Boolean firstTimeIndentAndFormats = true;
        public virtual ArrayList Items
        {
            get
            {
                return items;
            }
        }

        public AjListItem()
        {
            items = new ArrayList();
        }

        public virtual void addParagraph(AjParagraph paragraph)
        {
            items.Add(paragraph);
        }

        public virtual void addList(AjList list)
        {
            items.Add(list);
        }

        /// <summary>
        /// Applies the format once. The first paragraph gets a left indent of the list indent plus
        /// the gap and a first-line indent of minus the gap, so its marker starts at the list
        /// indent. Example: 1.0 and 0.7 put the text at 1.7 and the marker at 1.0. Bullet sequences
        /// pass empty marker text, and nested lists get level + 1 with the current numbers.
        /// </summary>
        internal virtual void setIndentAndFormats(double indentLeftCm, double spaceToTextCm, int sequence, int heightOfImagePt, String numberText, int level, String[] prevLevelNumbers)
        {
            if (firstTimeIndentAndFormats)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    Object o = items[i];
                    if (o is AjParagraph)
                    {
                        AjParagraph ap = (AjParagraph)o;
                        if (i == 0)
                        {
                            ap.IndentLeftCm = indentLeftCm + spaceToTextCm;
                            ap.IndentSpecialCm = -spaceToTextCm;
                            if (AjList.NUMBER_SEQUENCE == sequence)
                            {
                                ap.setListItemText(sequence, numberText, parentList.FontTemplate);
                            }
                            else
                            {
                                ap.setListItemText(sequence, "", parentList.FontTemplate);
                            }
                        }
                        else
                        {
                            ap.IndentLeftCm = indentLeftCm + spaceToTextCm;
                            ap.IndentSpecialCm = 0;
                        }
                    }
                    else if (o is AjList)
                    {
                        AjList l = (AjList)o;
                        l.setListLevels(level + 1, prevLevelNumbers);
                    }
                }

                firstTimeIndentAndFormats = false;
            }
        }



        /// <summary>
        /// Sums the heights of the children in order and caches the total for printToReport and for
        /// the list's split logic.
        /// </summary>
        public virtual double getHeightDpi(Graphics g, double leftCm, double widthCm, int page, int noOfPages)
        {
            heightDpi = 0;
            for (int i = 0; i < items.Count; i++)
            {
                heightDpi += ((AjPrintObjectInterface)items[i]).getHeightDpi(g, leftCm, widthCm, page, noOfPages);
            }

            return heightDpi;
        }

        /// <summary>
        /// Places the children one below another; returns the height cached by getHeightDpi.
        /// </summary>
        public virtual double printToReport(Graphics g, double leftCm, double topDpi, double widthCm, int page, int noOfPages)
        {
            for (int i = 0; i < items.Count; i++)
            {
                topDpi += ((AjPrintObjectInterface)items[i]).printToReport(g, leftCm, topDpi, widthCm, page, noOfPages);
            }

            return heightDpi;
        }
    }
}
