using Borland.Vcl;
using ReportTypesUnit;

namespace AlreVia
{
    /// <summary>
    /// The report's paper settings as a printout sets them before it is printed (orientation and the margins in
    /// millimetres), the margins a page has, and the shorter forms of TextPrint and NewRow.
    /// </summary>
    public partial class TCyveviaReport
    {
        /// <summary>The orientation of the report's pages.</summary>
        public TPrinterOrientation DefaultPageOrientation
        {
            get { return FPageOrientationList.DefaultOrientation; }
            set { FPageOrientationList.DefaultOrientation = value; }
        }

        public double DefaultUserLeftMargin
        {
            get { return FPageMarginsList.DefaultMargins.Left; }
            set { FPageMarginsList.DefaultMargins.Left = value; }
        }

        public double DefaultUserTopMargin
        {
            get { return FPageMarginsList.DefaultMargins.Top; }
            set { FPageMarginsList.DefaultMargins.Top = value; }
        }

        public double DefaultUserRightMargin
        {
            get { return FPageMarginsList.DefaultMargins.Right; }
            set { FPageMarginsList.DefaultMargins.Right = value; }
        }

        public double DefaultUserBottomMargin
        {
            get { return FPageMarginsList.DefaultMargins.Bottom; }
            set { FPageMarginsList.DefaultMargins.Bottom = value; }
        }

        /// <summary>The index of the page being laid out (0 before the report is laid out).</summary>
        public int CurrentPage
        {
            get { return FPages == null || FPages.Count == 0 ? 0 : FPages.Count - 1; }
        }

        /// <summary>The left margin (mm) of the page of the page sequence.</summary>
        public double LeftMargin(string PageSequenceId, int PageIndex)
        {
            return GetPageMargins(PageSequenceId, PageIndex).Left;
        }

        /// <summary>The right margin (mm) of the page of the page sequence.</summary>
        public double RightMargin(string PageSequenceId, int PageIndex)
        {
            return GetPageMargins(PageSequenceId, PageIndex).Right;
        }

        /// <summary>Prints the text left-aligned at the position in the normal font.</summary>
        public void TextPrint(string aText, [Borland.Delphi.Extended] double aXPos)
        {
            TextPrint(aText, aXPos, ReportCommonUnit.TFontList.cDefaultFont, TTabAlignment.taLeft);
        }

        /// <summary>Prints the text left-aligned at the position in the font.</summary>
        public void TextPrint(string aText, [Borland.Delphi.Extended] double aXPos, string aFont)
        {
            TextPrint(aText, aXPos, aFont, TTabAlignment.taLeft);
        }

        /// <summary>Ends the row with normal spacing and the row frame drawn around it.</summary>
        public void NewRow(CyveviaRowFrameUnit.TCyveviaRowFrame aFrame)
        {
            NewRow(TRowSpacing.rsNormal, aFrame);
        }
    }
}
