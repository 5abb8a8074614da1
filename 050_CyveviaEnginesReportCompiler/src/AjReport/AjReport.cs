using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection.Emit;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    /**
     * the AjBook class represents a collection of pages.
     * the initial state of a book is that it's empty, pages are added one at a
     * time.
     *
     * @method AjBook constructor
     * @method getNumberOfPages return number of pages in the book.
     * @method getPageFormat returns page format for a given page.
     * @method getPrintable returns the painter for a given page.
     * @method append appends a new page at end of book.
     */
    public class AjBook
    {
        /**
         * Initializes a new empty book.
         */
        public AjBook()
        {
            mPages = new List<object>();
        }

        /**
         * Returns the number of pages in the book.
         * @return an int declaring the number of pages in the book.
         */
        public int getNumberOfPages()
        {
            return mPages.Count;
        }

        /// <summary>
        /// Later pages move down by one index, so indexes held from before the call shift.
        /// </summary>
        public void deletePage(int pageIndex)
        {
            mPages.RemoveAt(pageIndex);
        }

        /**
         * Returns the format of the page at pageIndex.
         * @param pageIndex the index of the page.
         * @return a PageSettings declaring specific format of the page.
         */
        public PageSettings getPageFormat(int pageIndex)
        {
            return getPage(pageIndex).getPageFormat();
        }

        public String getPageSectionId(int pageIndex)
        {
            return getPage(pageIndex).getPageSectionId();
        }


        /**
         * Returns the AjPrintable that paints the page at pageIndex.
         * @param pageIndex the index of requested page.
         * @return the AjPrintable used to paint the page
         */
        public AjPrintable getPrintable(int pageIndex)
        {
            return getPage(pageIndex).getPrintable();
        }

        /**
         * Adds a page, its painter and page format, at the end of the book.
         * @param painter The AjPrintable used to paint this page.
         * @param page The format for the page.
         */
        public void append(AjPrintable painter, PageSettings page, String pageSectionId)
        {
            // Pages are kept in append order, and that order is their index.
            mPages.Add(new BookPage(painter, page, pageSectionId));
        }

        /**
        * Returns the BookPage for the page index specified. The BookPage contains
        * the the Page's PageSettings, and it's AjPrintable.
        *
        * @param pageIndex the index of the requested page.
        * @return BookPage the BookPage wrapper that contains the pageIndex's
        * PageSettings and AjPrintable.
        */
        private BookPage getPage(int pageIndex)
        {
            // Throws ArgumentOutOfRangeException when the index is outside 0 to getNumberOfPages()
            // - 1. Every public page accessor goes through this method.
            return (BookPage)mPages[pageIndex];
        }

        /**
         * This class is a wrapper that contains the PageSettings and the AjPrintable
         * which is needed to paint the page.
         */
        private class BookPage
        {
            /**
             * Our constructor which builds the BookPage, which fills its member fields
             * with the passed data.
             * @param painter  the AjPrintable used to paint this page.
             * @param format the PageFormat for this page.
             */
            internal BookPage(AjPrintable painter, PageSettings format, String pageSectionId)
            {
                // A page must have both a painter and a format. The section id may be null.
                if ((painter == null) || (format == null))
                {
                    throw new Exception();
                }

                mFormat = format;
                mPainter = painter;
                this.pageSectionId = pageSectionId;
            }

            /**
             * Returns the AjPrintable painter for this page.
             * @return the AjPrintable to paint this page.
             */
            internal AjPrintable getPrintable()
            {
                return mPainter;
            }

            /**
             * Returns the PageFormat specifics for this page.
             * @return the PageFormat for this page.
             */
            internal PageSettings getPageFormat()
            {
                return mFormat;
            }

            internal String getPageSectionId()
            {
                return pageSectionId;
            }

            private PageSettings mFormat;
            private AjPrintable mPainter;
            private String pageSectionId;
        }

        private List<object> mPages; // the List of BookPages which tells me what to print
    }
    public class AjBookmark
    {
        /// <summary>
        /// Kind is START or END, so a bookmark marks either the start or the end of a bookmarked
        /// range.
        /// </summary>
        public const int START = 0;
        public const int END   = 1;

        public AjBookmark(String id, int kind)
        {
            this.id = id;
            this.kind = kind;
        }

        public virtual String Id
        {
            get
            {
                return id;
            }
        }

        public virtual int Kind
        {
            get
            {
                return kind;
            }
        }

        private String id;
        private int kind;
    }


    /**
     * the AjCellData class represents the data stored in a cell of the AjRow
     *
     * @method addList adds a list to the data in this cell
     * @method get return list from index
     * @method size return size of list
     */
    public class AjCellData
    {
        /**
         * Constructs the cell data for a normal cell.
         *
         * @param isCovered true if the cell is covered by another cell; a covered
         * cell holds no contents.
         */
        public AjCellData(bool isCovered)
        {
            this.isCovered = isCovered;
            // A covered cell gets no content list. Calling the add methods or size on it would
            // then throw NullReferenceException.
            cellData = isCovered ? null : new ArrayList();
            // Every cell made by this constructor spans exactly one cell.
            coveredCells = 1;
        }

        /**
         * Constructs the cell data for a cell that is "covering" another cell.
         *
         * @param coveredCells an integer declaring how many cells deep this cell
         * is covering into.
         */
        public AjCellData(int coveredCells)
        {
            // A covering cell is never covered itself, because isCovered keeps its default of
            // false.
            cellData = new ArrayList();
            this.coveredCells = coveredCells;
        }

        /**
         * Constructs a new cell data from an existing cell data
         *
         * @param ajCellData cell data to copy
         */
        public AjCellData(AjCellData ajCellData)
        {
            // The source must have a format and a content list. The content list is copied
            // shallowly, so both cells share the same content objects.
            format = new AjCellFormat(ajCellData.format);
            cellData = new ArrayList(ajCellData.cellData);
            coveredCells = ajCellData.coveredCells;
            isCovered = ajCellData.isCovered;
            cellPrintableWidthCm = ajCellData.cellPrintableWidthCm;
            cellHeightWithoutBordersDpi = ajCellData.cellHeightWithoutBordersDpi;
        }

        /**
         * Stores a list to the cell data.
         *
         * @param list a AjList that will be stored in this cell
         *
         */
        public virtual void addList(AjList list)
        {
            cellData.Add(list);
        }

        /**
         * Stores an paragraph to the paragraph data.
         *
         * @param paragraph a AjParagraph that will be stored in this cell
         *
         */
        public virtual void addParagraph(AjParagraph paragraph)
        {
            cellData.Add(paragraph);
        }

        /**
         * Stores an image to the image data.
         *
         * @param image a AjImage that will be stored in this cell
         *
         */
        public virtual void addImage(AjImage image)
        {
            cellData.Add(image);
        }

        /**
         * Returns the item stored at a given index
         *
         * @param item index of the item to return.
         * @return the item as a print object, or null if it is none
         */
        public virtual AjPrintObjectInterface get_Renamed(int item)
        {
            // The "as" cast gives null for an entry that is not a print object. An out-of-range
            // index throws.
            return cellData[item] as AjPrintObjectInterface;
        }

        /**
         * Returns the size of the entries.
         *
         * @return an integer representing the size of the list.
         */
        public virtual int size()
        {
            return cellData.Count;
        }

        public AjXbrlSection addXbrlSection(String xbrlAttrValue, String xbrlValue, bool isContinuedSection, AjXbrlSection startElement)
        {
            // The section is added to the contents and also returned, so the caller can pass it on
            // as the start element of a continued section.
            AjXbrlSection xbrl = new AjXbrlSection(xbrlAttrValue, xbrlValue, isContinuedSection, startElement);
            cellData.Add(xbrl);

            return xbrl;
        }

        public AjXbrlTuple addXbrlTuple(String scopeData, AjXbrlTuple startElement)
        {
            AjXbrlTuple xbrl = new AjXbrlTuple(scopeData, startElement);
            cellData.Add(xbrl);

            return xbrl;
        }

        public virtual bool IsCovered
        {
            get
            {
                return isCovered;
            }
        }

        public virtual int CoveredCells
        {
            get
            {
                return coveredCells;
            }
        }

        internal virtual double CellPrintableWidthCm
        {
            get
            {
                return cellPrintableWidthCm;
            }

            set
            {
                cellPrintableWidthCm = value;
            }
        }

        internal virtual double CellHeightWithoutBordersDpi
        {
            get
            {
                return cellHeightWithoutBordersDpi;
            }

            set
            {
                cellHeightWithoutBordersDpi = value;
            }
        }

        public virtual AjCellFormat CellFormat
        {
            get
            {
                return format;
            }

            set
            {
                format = value;
            }
        }

        public virtual ArrayList CellData
        {
            get
            {
                return cellData;
            }
        }

        /**
         * AjCellFormat stores the format for a given cell.
         */
        internal AjCellFormat format;
        /**
         * The cellData stores the contents of this cell.
         */
        internal ArrayList cellData;

        internal int coveredCells;
        internal bool isCovered;

        internal double cellPrintableWidthCm;
        internal double cellHeightWithoutBordersDpi;
    }


    public class AjCellFormat
    {
        public const int LEFT_LINE   = 0;
        public const int TOP_LINE    = 1;
        public const int RIGHT_LINE  = 2;
        public const int BOTTOM_LINE = 3;
    
        public const int TOP_JUSTIFY    = 0;
        public const int CENTER_JUSTIFY = 1;
        public const int BOTTOM_JUSTIFY = 2;

        /**
         * Constructs a cell format object that is top justified with a white,
         * unused background color.
         */
        public AjCellFormat()
        {
            verticalJustify = TOP_JUSTIFY;

            bgColor     = Color.White;
            useBgColor  = false;
        }

        /**
         * Constructs a new cell format object from an existing cell format object
         *
         * @param source cell format to be copied
         */
        public AjCellFormat(AjCellFormat source)
        {
            // These values are copied together with the edge settings below, so the new format
            // matches the source.
            bgColor    = source.bgColor;
            useBgColor = source.useBgColor;

            verticalJustify = source.verticalJustify;

            lines       = (bool[])source.lines.Clone();
            lineWidthPt = (double[])source.lineWidthPt.Clone();
            pad         = (bool[])source.pad.Clone();
            padPt       = (double[])source.padPt.Clone();
        }

        public virtual Color BgColor
        {
            get
            {
                return bgColor;
            }

            set
            {
                bgColor = value;
            }
        }

        public virtual bool UseBgColor
        {
            get
            {
                return useBgColor;
            }

            set
            {
                useBgColor = value;
            }
        }
        /**
         * Returns the width of the specified border.  Returns 0 if not
         * defined as true.
         *
         * @param line the line to test.
         * @return a double declaring the line width of the specified cell format.
         */
        public virtual double getLineWidthPt(int line)
        {
            // A line that is switched off reports width 0, even when a width is stored for it. The
            // line index must be 0 to 3 (LEFT_LINE to BOTTOM_LINE), otherwise it throws.
            if (lines[line])
            {
                return lineWidthPt[line];
            }
            else
            {
                return 0.0;
            }
        }

        /**
         * Sets the width of the specified border line that will be drawn.
         *
         * @param line the line to set
         * @param widthPt a double declaring the width of the line to be set.
         */
        public virtual void setLineWidthPt(int line, double widthPt)
        {
            lineWidthPt[line] = widthPt;
        }

        /**
         * Indicates true if the specified line will be drawn in the final print
         * out for the specifed cell format.
         *
         * @param line integer that represents the specified line.
         * @return bool if the specifed line will be drawn (true), otherwise (false).
         */
        public virtual bool getLineOn(int line)
        {
            return lines[line];
        }


        /**
         * Enables the specified line be drawn on or off.
         *
         * @param line the cell format's line to set.
         * @param on a bool to turn the line on or off.
         */
        public virtual void setLineOn(int line, bool on)
        {
            lines[line] = on;
        }

        /**
         * Returns the padding, in points, at the specified edge (LEFT, RIGHT,
         * TOP, BOTTOM).
         *
         * @param line position where cell edge is located (0, 1, 2, or 3)
         * @return padding (in points) specified for this cell.
         */
        public virtual double getPadPt(int line)
        {
            // The stored padding is returned whether or not padding is switched on for that edge.
            // Callers check getPadOn themselves.
            return padPt[line];
        }

        /**
         * Sets the padding for the specified edge of the cell.  Default
         * value of padding is 2.
         *
         * @param line one of four lines (LEFT, TOP, RIGHT, BOTTOM)
         * @param value of padding (in points) to be set.
         */
        public virtual void setPadPt(int line, double value_Renamed)
        {
            padPt[line] = value_Renamed;
        }

        /**
         * Indicates true if the specifed cell format will contain padding on
         * that particular side.
         *
         * @param line position of cell edge (0, 1, 2, or 3)
         * @return bool indicating if there is padding on designated side of the
         * cell format.
         */
        public virtual bool getPadOn(int line)
        {
            return pad[line];
        }

        /**
         * Enables or disable padding for a particular cell format.
         *
         * @param line integer indicates specific side of cell format (0, 1, 2, 3)
         * @param on boolean true to enable padding on that side
         */
        public virtual void setPadOn(int line, bool on)
        {
            pad[line] = on;
        }

        /**
         * Returns the vertical justification of this cell definition.
         *
         * @return the vertical justification of this cell definition.
         */
        public virtual int VerticalJustify
        {
            get
            {
                return verticalJustify;
            }

            set
            {
                verticalJustify = value;
            }
        }

        internal Color bgColor;
        internal bool useBgColor;

        internal int verticalJustify;

        /// <summary>
        /// One entry per edge, indexed by LEFT_LINE, TOP_LINE, RIGHT_LINE and BOTTOM_LINE. Lines
        /// and padding start switched off, with width 1 pt and padding 2 pt.
        /// </summary>
        internal bool[] lines       = new bool[4];
        internal double[] lineWidthPt = new double[] {1.0f,1.0f,1.0f,1.0f};

        internal bool[] pad         = new bool[4];
        internal double[] padPt       = new double[] {2.0f,2.0f,2.0f,2.0f};
    }


    public class AjCellDefinition : AjCellFormat
    {
        /// <summary>
        /// Constructs a cell definition from its width and adjust width state.
        /// The instance width is set to the specified width.
        /// The instance adjust width state is set to the specified adjust width state.
        /// The instance vertical justification is set to top justified.
        /// </summary>
        /// <param name="widthCm">
        /// The width of the cell in cm.
        /// </param>
        /// <param name="adjustWidthState">
        /// Integer declaring the adjusting state of the width of the cell.
        /// </param>
        public AjCellDefinition(double widthCm, int adjustWidthState)
        {
            this.widthCm = widthCm;
            this.adjustWidthState = adjustWidthState;
            // The base constructor has already set top justification and a white background that
            // is not in use.
            verticalJustify = TOP_JUSTIFY;
        }

        /// <summary>
        /// Constructs a new cell definition from an existing cell definition.
        /// </summary>
        /// <param name="source">
        /// The cell definition to be copied.
        /// </param>
        public AjCellDefinition(AjCellDefinition source) : base(source)
        {
            widthCm = source.widthCm;
            adjustWidthState = source.adjustWidthState;
        }

        /// <summary>
        /// Property representing the width in cm.
        /// </summary>
        public double WidthCm
        {
            get
            {
                return widthCm;
            }

            set
            {
                widthCm = value;
            }
        }

        /// <summary>
        /// Returns the state of the adjust width attribute of this cell.
        /// </summary>
        public int AdjustWidthState
        {
            get
            {
                return adjustWidthState;
            }

            set
            {
                adjustWidthState = value;
            }
        }

        internal double widthCm;
        private int adjustWidthState;
    }


    public class AjDocumentSection
    {
        public AjDocumentSection(String SectionId, AjReport parentReport)
        {
            sectionId = SectionId;
            // Each section owns its own page object, built for the parent report.
            page = new AjPage(parentReport);
        }

        public virtual double PageBottomMarginCm
        {
            get
            {
                return pageBottomMarginCm;
            }

            set
            {
                pageBottomMarginCm = value;
            }
        }

        public virtual double PageLeftMarginCm
        {
            get
            {
                return pageLeftMarginCm;
            }

            set
            {
                pageLeftMarginCm = value;
            }
        }

        public virtual double PageRightMarginCm
        {
            get
            {
                return pageRightMarginCm;
            }

            set
            {
                pageRightMarginCm = value;
            }
        }

        public virtual double PageTopMarginCm
        {
            get
            {
                return pageTopMarginCm;
            }

            set
            {
                pageTopMarginCm = value;
            }
        }

        public virtual int FirstPagenumber
        {
            get
            {
                return firstPagenumber;
            }

            set
            {
                firstPagenumber = value;
            }
        }

        public virtual String SectionId
        {
            get
            {
                return sectionId;
            }
        }

        public virtual AjPage Page
        {
            get
            {
                return page;
            }
        }

        public virtual double PageHeightCm
        {
            get
            {
                return pageHeightCm;
            }

            set
            {
                pageHeightCm = value;
            }
        }

        public virtual double PageWidthCm
        {
            get
            {
                return pageWidthCm;
            }

            set
            {
                pageWidthCm = value;
            }
        }

        private String sectionId;

        private AjPage page;

        private double pageLeftMarginCm;
        private double pageTopMarginCm;
        private double pageRightMarginCm;
        private double pageBottomMarginCm;
        private double pageHeightCm;
        private double pageWidthCm;

        /// <summary>
        /// -1 is the initial value when no first page number has been assigned.
        /// </summary>
        private int firstPagenumber = -1;
    }




    /**
     * the AjFontTemplate class encapsulates attributes describing a font.
     * AjFontTemplate objects are used to set font features to AjParagraph objects
     * that contain AjString that need to be displayed in this particular way.
     * In general, the font attributes are obtained from the parent template
     * although they can be specified explicitly.
     * Accessors are provided to retrieve the value of the font attributes along
     * with a boolean indication if the attribute value has been specified
     * explicitly at the template level or obtained by default from the parent
     * template.
     *
     * @method AjFontTemplate constructor.
     * @method GenericFontFamily get or set font generic family name.
     * @method FontName get or set font family name.
     * @method FontSize get or set font size in points.
     * @method Bold get bold attribute state.
     * @method Italic get italic attribute state.
     * @method SubScript get subscript attribute state.
     * @method SuperScript get superscript attribute state.
     * @method Underlined get underline attribute state.
     * @method Strikethrough get strikethrough attribute state.
     * @method UseFontColor get if the font color has been specified explicitly.
     * @method FontColor get or set the font color.
     * @method UseBgColor get if the background color has been specified
     * explicitly.  By default the background is white.
     * @method BgColor get or set the background color.
     * @method FontUnderlined set underlined attribute state.
     *
     * @field DEFAULT_FONT_NAME constant used to identify the default font
     * family name.
     * @field DEFAULT_GENERIC_FONT_FAMILY constant used to identify the default
     * font family code for the above font.
     * @field DEFAULT_FONT_SIZE constant used to identify the default font
     * size for the above font.
     * @field DEFAULT_FONT_UNDERLINED constant used to identify the default font
     * underline code for the above font.
     * @field DEFAULT_FONT_COLOR constant representing the default
     * color of the above font.
     * @field DEFAULT_BG_COLOR constant representing the default background
     * color of the above font.
     */
    public class AjFontTemplate : AjBaseTemplate, System.ICloneable
    {
        /// <summary>
        /// Constant representing the bold attribute of a text.
        /// </summary>
        public const int ATTRIBUTE_BOLD = 0x0001;
        /// <summary>
        /// Constant representing the italic attribute of a text.
        /// </summary>
        public const int ATTRIBUTE_ITALIC = 0x0002;
        /// <summary>
        /// Constant representing the underline attribute of a text.
        /// </summary>
        public const int ATTRIBUTE_UNDERLINED = 0x0004;
        /// <summary>
        /// Constant representing the subscript attribute of a text.
        /// </summary>
        public const int ATTRIBUTE_SUBSCRIPT = 0x0008;
        /// <summary>
        /// Constant representing the superscript attribute of a text.
        /// </summary>
        public const int ATTRIBUTE_SUPERSCRIPT = 0x0010;
        /// <summary>
        /// Constant representing the strikethrough attribute of a text.
        /// </summary>
        public const int ATTRIBUTE_STRIKETHROUGH = 0x0020;

        /// <summary>
        /// Constant representing a single line underlined state of a text
        /// </summary>
        public const int UNDERLINED_SINGLE = 0;
        /// <summary>
        /// Constant representing a double line underlined state of a text
        /// </summary>
        public const int UNDERLINED_DOUBLE = 1;
        /// <summary>
        /// Constant representing a dot line underlined state of a text
        /// </summary>
        public const int UNDERLINED_DOT = 2;
        /// <summary>
        /// Constant representing a single line underlined state of a text, but
        /// only being applied to words and not to spaces between the words
        /// </summary>
        public const int UNDERLINED_WORDS_ONLY = 3;
        /// <summary>
        /// Constant indicating that the underlined attribute is not in use, and
        /// that the text should not be underlined. 
        /// </summary>
        public const int UNDERLINED_NOT_USED = 4;

        // Constants for default values 
        internal static String DEFAULT_FONT_NAME          = "Times New Roman";
        internal static String DEFAULT_GENERIC_FONT_FAMILY = "";
        internal static int    DEFAULT_FONT_SIZE          = 10;
        internal static int    DEFAULT_FONT_UNDERLINED    = 0; // single line

        internal static Color DEFAULT_FONT_COLOR = Color.Black;
        internal static Color DEFAULT_BG_COLOR   = Color.White;

        internal String    genericFontFamily = "";
        internal String    fontName    = "";
        /// <summary>
        /// -1 marks the size as unset so that it is inherited. Empty strings play the same role for
        /// the two names above.
        /// </summary>
        internal int       fontSize    = -1;
        internal AjFontTemplate parentTemplate;
        internal AjFontTemplate parentLinkedTemplate;
        internal AjFontTemplate linkedTemplate;
        /// <summary>
        /// Bit masks made of the ATTRIBUTE_ constants. A bit in the "on" mask forces the attribute
        /// on, and a bit in the "off" mask forces it off. With neither bit set, the attribute is
        /// inherited.
        /// </summary>
        internal int       fontAttributesOn;
        internal int       fontAttributesOff;
        internal int       fontUnderlined;
        internal Color     fontColor = DEFAULT_FONT_COLOR;
        internal Color     bgColor   = DEFAULT_BG_COLOR;
        internal bool      useFontColor;
        internal bool      useBgColor;

        /// <summary>
        /// Constructs a font template with a parent template without specifying a
        /// name for the font template.
        /// </summary>
        /// <param name="parentTemplate">Specifies the parent template to be used by
        /// this font template</param>
        public AjFontTemplate(AjFontTemplate parentTemplate) : base("")
        {
            this.parentTemplate = parentTemplate;
            this.linkedTemplate = null;
            this.parentLinkedTemplate = null;
        }

        /// <summary>
        /// Constructs a font template with a parent template and a name for the font.
        /// </summary>
        ///<param name="parentTemplate">Specifies the parent template to be used 
        ///by this font template</param>
        ///<param name="templateName">Specifies the name of this font template</param>
        public AjFontTemplate(AjFontTemplate parentTemplate, String templateName) : base(templateName)
        {
            this.parentTemplate = parentTemplate;
            this.linkedTemplate = null;
            this.parentLinkedTemplate = null;
        }

        /// <summary>
        /// Constructs a font template with a parent template and a font template 
        /// for this instance.
        /// </summary>
        /// <param name="parentTemplate">Specifies the parent template to be used 
        /// by this font template</param>
        ///<param name="linkedTemplate">Specifies the font template to be used 
        ///by this font template</param>
        public AjFontTemplate(AjFontTemplate parentTemplate, AjFontTemplate linkedTemplate) : base("")
        {
            this.parentTemplate = parentTemplate;
            this.linkedTemplate = linkedTemplate;
            this.parentLinkedTemplate = null;
        }

        /// <summary>
        /// Constructs a font template with a parent template, a name for the font
        /// and a font template for this instance.
        /// </summary>
        /// <param name="parentTemplate">Specifies the parent template to be used 
        /// by this font template</param>
        ///<param name="templateName">Specifies the name of this font template</param>
        ///<param name="linkedTemplate">Specifies the font template to be used 
        ///by this font template</param>
        public AjFontTemplate(AjFontTemplate parentTemplate, String templateName, AjFontTemplate linkedTemplate) : base(templateName)
        {
            this.parentTemplate = parentTemplate;
            this.linkedTemplate = linkedTemplate;
            this.parentLinkedTemplate = null;
        }

        /// <summary>
        /// Creates a copy of this font template
        /// </summary>
        /// <returns> 
        /// Returns a copy of this font template that keeps the same parent and
        /// linked templates.
        ///</returns>
        public virtual Object Clone()
        {
            // The parent and linked templates are shared with the copy, not copied themselves.
            AjFontTemplate clonedFT = new AjFontTemplate(parentTemplate, Name, linkedTemplate);
            clonedFT.fontName = fontName;
            clonedFT.fontSize = fontSize;
            clonedFT.fontAttributesOn = fontAttributesOn;
            clonedFT.fontAttributesOff = fontAttributesOff;
            clonedFT.fontUnderlined = fontUnderlined;
            clonedFT.fontColor = fontColor;
            clonedFT.useFontColor = useFontColor;
            clonedFT.bgColor = bgColor;
            clonedFT.useBgColor = useBgColor;
            return clonedFT;
        }

        public virtual String GenericFontFamily
        {
            get
            {
                // An explicit generic family wins. Otherwise an explicit font name is mapped to a
                // family. Only when both are unset is the family inherited from the parent, or
                // derived from DEFAULT_FONT_NAME at the root.
                if (genericFontFamily.Equals(""))
                {
                    if (fontName.Equals(""))
                    {
                        linkTemplates();
                        String familyName = (ParentTemplate != null ? ParentTemplate.GenericFontFamily : getDefaultGenericFamily(DEFAULT_FONT_NAME));
                        unlinkTemplates();
                        return familyName;
                    }
                    else
                    {
                        return getDefaultGenericFamily(fontName);
                    }
                }
                else
                {
                    return genericFontFamily;
                }
            }

            set
            {
                genericFontFamily = value;
            }
        }

        /// <summary>
        /// Returns the name of this font
        /// </summary>
        /// <returns>
        /// the name of this font
        ///</returns>
        public virtual String FontName
        {
            get
            {
                // An empty name means unset: the name is taken from the resolved parent, or from
                // DEFAULT_FONT_NAME at the root.
                if (fontName.Equals(""))
                {
                    linkTemplates();
                    String pfontName = (ParentTemplate != null ? ParentTemplate.FontName : DEFAULT_FONT_NAME);
                    unlinkTemplates();
                    return pfontName;
                }
                else
                {
                    return fontName;
                }
            }

            set
            {
                fontName = value;
            }
        }

        /// <summary>
        /// Returns the size of the font in points
        /// </summary>
        /// <returns>
        /// an integer with the size of this font in points
        ///</returns>
        public virtual int FontSize
        {
            get
            {
                // A size of -1 means unset: the size is taken from the resolved parent, or from
                // DEFAULT_FONT_SIZE (10) at the root.
                if (fontSize == -1)
                {
                    linkTemplates();
                    int fs = (ParentTemplate != null ? ParentTemplate.FontSize : DEFAULT_FONT_SIZE);
                    unlinkTemplates();
                    return fs;
                }
                else
                {
                    return fontSize;
                }
            }

            set
            {
                fontSize = value;
            }
        }

        /// <summary>
        /// Returns the bold attribute state of the font
        /// </summary>
        /// <returns>
        /// the bold attribute of this font
        ///</returns>
        public virtual FontState Bold
        {
            get
            {
                // An attribute counts as explicitly set when its bit is in either mask. The "on"
                // mask then gives the value. Otherwise the state comes from ParentTemplate. With
                // no parent at all the result is unused and false.
                if (((fontAttributesOn & ATTRIBUTE_BOLD) != 0) || ((fontAttributesOff & ATTRIBUTE_BOLD) != 0))
                    return (new FontState(this, true, ((fontAttributesOn & ATTRIBUTE_BOLD) != 0)));
                else
                {
                    linkTemplates();
                    FontState fstate;
                    if (ParentTemplate != null)
                        fstate = ParentTemplate.Bold;
                    else
                        fstate = new FontState(this, false, false);
                    unlinkTemplates();

                    return fstate;
                }
            }
        }

        /// <summary>
        /// Returns the italic attribute state of the font
        /// </summary>
        /// <returns>
        /// the italic attribute of this font
        ///</returns>
        public virtual FontState Italic
        {
            get
            {
                if (((fontAttributesOn & ATTRIBUTE_ITALIC) != 0) || ((fontAttributesOff & ATTRIBUTE_ITALIC) != 0))
                    return (new FontState(this, true, ((fontAttributesOn & ATTRIBUTE_ITALIC) != 0)));
                else
                {
                    linkTemplates();
                    FontState fstate;
                    if (ParentTemplate != null)
                        fstate = ParentTemplate.Italic;
                    else
                        fstate = new FontState(this, false, false);
                    unlinkTemplates();

                    return fstate;
                }
            }
        }

        /// <summary>
        /// Returns the subscript attribute state of the font
        /// </summary>
        /// <returns>
        /// the script attribute of this font
        ///</returns>
        public virtual FontState SubScript
        {
            get
            {
                if (((fontAttributesOn & ATTRIBUTE_SUBSCRIPT) != 0) || ((fontAttributesOff & ATTRIBUTE_SUBSCRIPT) != 0))
                    return (new FontState(this, true, ((fontAttributesOn & ATTRIBUTE_SUBSCRIPT) != 0)));
                else
                {
                    linkTemplates();
                    FontState fstate;
                    if (ParentTemplate != null)
                        fstate = ParentTemplate.SubScript;
                    else
                        fstate = new FontState(this, false, false);
                    unlinkTemplates();

                    return fstate;
                }
            }
        }

        /// <summary>
        /// Returns the superscript attribute state of the font
        /// </summary>
        /// <returns>
        /// the superscript attribute of this font
        ///</returns>
        public virtual FontState SuperScript
        {
            get
            {
                if (((fontAttributesOn & ATTRIBUTE_SUPERSCRIPT) != 0) || ((fontAttributesOff & ATTRIBUTE_SUPERSCRIPT) != 0))
                    return (new FontState(this, true, ((fontAttributesOn & ATTRIBUTE_SUPERSCRIPT) != 0)));
                else
                {
                    linkTemplates();
                    FontState fstate;
                    if (ParentTemplate != null)
                        fstate = ParentTemplate.SuperScript;
                    else
                        fstate = new FontState(this, false, false);
                    unlinkTemplates();

                    return fstate;
                }
            }
        }

        /// <summary>
        /// Returns the underlined attribute state of the font
        /// </summary>
        /// <returns>
        /// the underlined attribute of this font
        ///</returns>
        public virtual FontState Underlined
        {
            get
            {
                // The "on" bit reports the stored underline style (0 to 3). The "off" bit reports
                // UNDERLINED_NOT_USED. With neither bit set the state is inherited, and at the
                // root it is unused and UNDERLINED_NOT_USED. The style itself is kept in IntValue,
                // not Value.
                if ((fontAttributesOn & ATTRIBUTE_UNDERLINED) != 0)
                    return (new FontState(this, true, fontUnderlined));
                else if ((fontAttributesOff & ATTRIBUTE_UNDERLINED) != 0)
                    return (new FontState(this, true, UNDERLINED_NOT_USED));
                else
                {
                    linkTemplates();
                    FontState fstate;
                    if (ParentTemplate != null)
                        fstate = ParentTemplate.Underlined;
                    else
                        fstate = new FontState(this, false, UNDERLINED_NOT_USED);
                    unlinkTemplates();

                    return fstate;
                }
            }
        }

        /// <summary>
        /// Returns the strikethrough attribute state of the font
        /// </summary>
        /// <returns>
        /// the strike through attribute of this font
        ///</returns>
        public virtual FontState Strikethrough
        {
            get
            {
                if (((fontAttributesOn & ATTRIBUTE_STRIKETHROUGH) != 0) || ((fontAttributesOff & ATTRIBUTE_STRIKETHROUGH) != 0))
                    return (new FontState(this, true, ((fontAttributesOn & ATTRIBUTE_STRIKETHROUGH) != 0)));
                else
                {
                    linkTemplates();
                    FontState fstate;
                    if (ParentTemplate != null)
                        fstate = ParentTemplate.Strikethrough;
                    else
                        fstate = new FontState(this, false, false);
                    unlinkTemplates();

                    return fstate;
                }
            }
        }

        /// <summary>
        /// Returns true if the font color is used for rendering the font, 
        /// false otherwise
        /// </summary>
        public virtual bool UseFontColor
        {
            get
            {
                linkTemplates();
                AjFontTemplate parentTemplate = ParentTemplate;
                // True when this template or any template up the resolved parent chain has an
                // explicit font color.
                bool useFontColor = (this.useFontColor || ((parentTemplate != null) && parentTemplate.UseFontColor));
                unlinkTemplates();

                return useFontColor;
            }
        }

        /// <summary>
        /// Returns the font color of this font
        /// </summary>
        public virtual Color FontColor
        {
            get
            {
                // The stored fontColor is used only after the setter has marked it as used. Until
                // then the color comes from the parent chain, ending at DEFAULT_FONT_COLOR.
                if (!useFontColor)
                {
                    linkTemplates();
                    Color fColor = (ParentTemplate != null ? ParentTemplate.FontColor : DEFAULT_FONT_COLOR);
                    unlinkTemplates();
                    return fColor;
                }
                else
                {
                    return fontColor;
                }
            }

            set
            {
                // Assigning a color also marks it as explicit, so from now on it overrides any
                // inherited color.
                this.fontColor = value;
                useFontColor = true;
            }
        }

        /// <summary>
        /// Returns true if the backgroud color is used for rendering the font, 
        /// false otherwise
        /// </summary>
        public virtual bool UseBgColor
        {
            get
            {
                linkTemplates();
                bool useBgColor = (this.useBgColor || ((ParentTemplate != null) && ParentTemplate.UseBgColor));
                unlinkTemplates();
                return useBgColor;
            }
        }

        /// <summary>
        /// Returns the font background color of this font
        /// </summary>
        public virtual Color BgColor
        {
            get
            {
                // The stored bgColor is used only after the setter has marked it as used. Until
                // then the color comes from the parent chain, ending at DEFAULT_BG_COLOR.
                if (!useBgColor)
                {
                    linkTemplates();
                    Color bColor = (ParentTemplate != null ? ParentTemplate.BgColor : DEFAULT_BG_COLOR);
                    unlinkTemplates();
                    return bColor;
                }
                else
                {
                    return bgColor;
                }
            }

            set
            {
                this.bgColor = value;
                useBgColor = true;
            }
        }

        /// <summary>
        /// Sets the underlined state of this font
        /// </summary>
        public virtual int FontUnderlined
        {
            // Only sets the style. Underlined reports it only once ATTRIBUTE_UNDERLINED is in the
            // "on" mask.
            set
            {
                this.fontUnderlined = value;
            }
        }

        /// <summary>
        /// Maps the family that GDI+ resolves for the name to the generic families "roman", "swiss"
        /// or "modern". The comparison ignores case. Any other family gives
        /// DEFAULT_GENERIC_FONT_FAMILY. The Font is disposed after the lookup.
        /// </summary>
        internal virtual String getDefaultGenericFamily(String fontName)
        {
            using (Font fnt = new Font(fontName, 10, FontStyle.Regular))
            {
                String predefinedFontFamilyName = fnt.FontFamily.Name;

                if (predefinedFontFamilyName.ToUpper().Equals("Times New Roman".ToUpper()) ||
                    predefinedFontFamilyName.ToUpper().Equals("Times Roman".ToUpper()) ||
                    predefinedFontFamilyName.ToUpper().Equals("Palatino".ToUpper()) ||
                     predefinedFontFamilyName.ToUpper().Equals("Times".ToUpper()) ||
                     predefinedFontFamilyName.ToUpper().Equals("Serif".ToUpper()))
                    return "roman";
                else if (predefinedFontFamilyName.ToUpper().Equals("Arial".ToUpper()) ||
                    predefinedFontFamilyName.ToUpper().Equals("Helvetica".ToUpper()) ||
                    predefinedFontFamilyName.ToUpper().Equals("Avant Garde".ToUpper()))
                    return "swiss";
                else if (predefinedFontFamilyName.ToUpper().Equals("Courier New".ToUpper()) ||
                    predefinedFontFamilyName.ToUpper().Equals("Elite".ToUpper()) ||
                    predefinedFontFamilyName.ToUpper().Equals("Pica".ToUpper()))
                    return "modern";
                else
                    return DEFAULT_GENERIC_FONT_FAMILY;
            }
        }

        /// <summary>
        /// Returns the raw "on" or "off" mask, so a value of -1 can be returned as is.
        /// </summary>
        public virtual int getAttributes(bool on)
        {
            return (on ? fontAttributesOn : fontAttributesOff);
        }

        /// <summary>
        /// Turning an attribute on removes it from the "off" mask, and turning it off removes it
        /// from the "on" mask. A bit therefore never sits in both masks. For example, with on =
        /// 0x0003, setAttributes(false, 0x0001) gives on = 0x0002 and off = 0x0001.
        /// </summary>
        public virtual void setAttributes(bool on, int attributes)
        {
            // A mask of -1 is treated as "nothing set" and reset to 0 before any bits are
            // combined. Without this, ORing into -1 would leave every bit set.
            if (fontAttributesOn == -1)
                fontAttributesOn = 0;
            if (fontAttributesOff == -1)
                fontAttributesOff = 0;

            if (on)
            {
                fontAttributesOn |= attributes;
                // XOR with 0x0000ffff clears the given bits within the low 16 bits. Any bits above
                // bit 15 are cleared as well.
                fontAttributesOff &= (0x0000ffff ^ attributes);
                // Subscript and superscript exclude each other. Turning one on also explicitly
                // turns the other off, which records it in the "off" mask.
                if ((attributes & ATTRIBUTE_SUBSCRIPT) != 0)
                    setAttributes(false, ATTRIBUTE_SUPERSCRIPT);
                else if ((attributes & ATTRIBUTE_SUPERSCRIPT) != 0)
                    setAttributes(false, ATTRIBUTE_SUBSCRIPT);
            }
            else
            {
                fontAttributesOn &= (0x0000ffff ^ attributes);
                fontAttributesOff |= attributes;
            }
        }

        /// <summary>
        /// Before reading an inherited value, the linked template is pointed at this template's
        /// parent. The value is then read through ParentTemplate, and unlinkTemplates clears the
        /// link again. Every getter that calls this must call unlinkTemplates before it returns.
        /// </summary>
        private void linkTemplates()
        {
            if (linkedTemplate != null)
                linkedTemplate.LinkedTemplate = parentTemplate;
        }

        /// <summary>
        /// Clears the link that linkTemplates set, so the linked template goes back to resolving
        /// through its own parent chain. It does nothing when no linked template is set.
        /// </summary>
        private void unlinkTemplates()
        {
            if (linkedTemplate != null)
                linkedTemplate.LinkedTemplate = null;
        }

        /// <summary>
        /// Merges another template's explicit settings into this one and returns this template for
        /// chaining. Only values the other template set explicitly override existing ones. Its "on"
        /// attributes are added and its "off" attributes removed, so its masks win where both
        /// templates set a bit.
        /// </summary>
        public virtual AjFontTemplate concatAttributes(AjFontTemplate template)
        {
            if (!(template.fontName.Equals("")))
                fontName = template.fontName;

            if (template.fontSize != -1)
                fontSize = template.fontSize;

            // A mask of -1 in the source is read as 0, so it neither adds nor removes any
            // attributes.
            int tonAttributes = (template.fontAttributesOn == -1 ? 0 : template.fontAttributesOn);
            int toffAttributes = (template.fontAttributesOff == -1 ? 0 : template.fontAttributesOff);
            fontAttributesOn |= tonAttributes;
            fontAttributesOn &= (0x0000ffff ^ toffAttributes);
            fontAttributesOff &= (0x0000ffff ^ tonAttributes);
            fontAttributesOff |= toffAttributes;

            // A source underline style of -1 means unset and leaves this template's style
            // unchanged.
            if (template.fontUnderlined != -1)
                fontUnderlined = template.fontUnderlined;

            // Colors are copied only when the source marked them as used, so an unset source color
            // never overwrites an explicit one here.
            if (template.useFontColor)
            {
                fontColor = template.fontColor;
                useFontColor = template.useFontColor;
            }

            if (template.useBgColor)
            {
                bgColor = template.bgColor;
                useBgColor = template.useBgColor;
            }

            return this;
        }

        /// <summary>
        /// Setting this passes the value up the parent chain until it reaches a template with no
        /// parent. That root template stores it in parentLinkedTemplate. Each template that has a
        /// parent also drops its own linkedTemplate on the way.
        /// </summary>
        public virtual AjFontTemplate LinkedTemplate
        {
            set
            {
                if (parentTemplate != null)
                {
                    parentTemplate.LinkedTemplate = value;
                    linkedTemplate = null;
                }
                else
                {
                    parentLinkedTemplate = value;
                }
            }
        }

        /// <summary>
        /// The template values are inherited from, in priority order: the linked template, then a
        /// link placed on this root template, then the declared parent. With none of these set it
        /// returns null, and the getters fall back to the DEFAULT_ constants.
        /// </summary>
        private AjFontTemplate ParentTemplate
        {
            get
            {
                if (linkedTemplate != null)
                    return linkedTemplate;
                else if (parentLinkedTemplate != null)
                    return parentLinkedTemplate;
                else
                    return parentTemplate;
            }
        }

        /// <summary>
        /// A class to express and manage the state of a text attribute
        /// </summary>
        public class FontState
        {
            private AjFontTemplate enclosingInstance;
            private bool used;
            private bool value_Renamed;
            private int intValue;

            private void InitBlock(AjFontTemplate enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
            }
            /// <summary>
            /// Tells if this state has been specified by the user
            /// </summary>
            public virtual bool Used
            {
                get
                {
                    return used;
                }
            }

            /// <summary>
            /// Returns true if this attribute has been activated by the user
            /// </summary>
            public virtual bool Value
            {
                get
                {
                    return value_Renamed;
                }
            }

            public virtual int IntValue
            {
                get
                {
                    return intValue;
                }
            }

            /// <summary>
            /// Returns true if this attribute has been specified and activated
            /// </summary>
            public virtual bool StateOn
            {
                get
                {
                    // True only when the attribute was set explicitly and its value is true. An
                    // inherited false or an unset state both give false.
                    return (used && value_Renamed);
                }
            }

            public AjFontTemplate Enclosing_Instance
            {
                get
                {
                    return enclosingInstance;
                }
            }

            /// <summary>
            /// Used for on/off attributes. IntValue stays 0.
            /// </summary>
            public FontState(AjFontTemplate enclosingInstance, bool aUsed, bool aValue)
            {
                InitBlock(enclosingInstance);
                used = aUsed;
                value_Renamed = aValue;
            }

            /// <summary>
            /// Used for the underline style. Value stays false, so StateOn is false for this form.
            /// </summary>
            public FontState(AjFontTemplate enclosingInstance, bool aUsed, int aIntValue)
            {
                InitBlock(enclosingInstance);
                used = aUsed;
                intValue = aIntValue;
            }
        }
    }
}
