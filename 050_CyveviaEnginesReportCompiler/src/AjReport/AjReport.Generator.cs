namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	using System;
	using System.Drawing.Printing;

	/// <summary>
	/// Report generator class, the base class that should be extended when defining a report.
	/// This class uses the <seealso cref="AjPage"/>, <seealso cref="AjHeader"/> and <seealso cref="AjFooter"/>
	/// classes in order to construct reports. <p>
	/// <p>
	/// <STRONG>Report construction / Developers guide</STRONG><br>
	/// The first step when constructing a report is to extend this class, the class is instantiated
	/// with standard values for page layout. If other values are needed these can be changed via
	/// <seealso cref="#setPaperSize"/>, <seealso cref="#setMarginLeftCm"/>, 
	/// <seealso cref="#setMarginRightCm"/>, <seealso cref="#setMarginTopCm"/>,
	/// <seealso cref="#setMarginBottomCm"/>, <seealso cref="#setHeaderHeightCm"/>,
	/// <seealso cref="#setHeaderBottomMarginCm"/>, <seealso cref="#setFooterHeightCm"/> and
	/// <seealso cref="#setFooterTopMarginCm"/>.<p>
	/// The body of the report normally includes the <seealso cref="#header"/>, 
	/// <seealso cref="#footer"/> and <seealso cref="#body"/> methods. Verify that the header, footer amd body methods 
	/// differs between first page and other pages. For instance should a cover page normally start at
	/// the top of the page, not take the space of the normal header. That can be solved by checking
	/// the page parameter that is sent to each of the methods. Within the header, footer and body
	/// methods you should fill the pages with objects (<seealso cref="AjTable"/> or <seealso cref="AjParagraph"/>).
	/// <p>
	/// As described in the <seealso cref="AjTable"/> and <seealso cref="AjParagraph"/> the
	/// objects are defined. <p>
	/// The system automatically breaks pages if required. But in certain cases it may be
	/// required to print information in a more precise way. This can be achived in the
	/// following ways:
	/// <ul>
	/// <li>Force page break using <seealso cref="#addPageBreak"/>, this is required when new
	/// information should start on a new page.
	/// <li>A number of methods exists to avoid inappropriate page breakes, these are:
	/// <ul><li>No page break within a section using the <seealso cref="#noPageBreakSection"/> or a
	/// <seealso cref="AjTable"/></ul>
	/// <li>Similar objects can be followed together, should no page break be done between headers and
	/// following paragraphs, i.e. moving the header to next page and leaving the following paragraph on
	/// the page, the headers and the paragraph can be connected via the 
	/// <seealso cref="AjParagraph#setKeepWithNext"/> and 
	/// <seealso cref="AjParagraph#setKeepWithPrevious"/> respectively.
	/// </ul>
	/// 
	/// <p> 
	/// <STRONG>Index usage</STRONG><br>
	/// Content of the report can be used to construct an index via the start and end index marking
	/// features. Via <seealso cref="#startIndexMarking"/>, <seealso cref="#endIndexMarking"/> can
	/// markings for an index be defined. To retrieve the page number for an index the 
	/// <seealso cref="#pagenoForIndex"/> may be used.
	/// </summary>
	public class AjReport : AjPrintable
	{
		private const int pagenoCalculateWidth = 10;

		private const int numberOfPagesCalculateWidth = 99;

		/// <summary>
		/// Left border. Left border is printed (using {@ajxreports.AjReport#setUseBordersOn})
		/// if left only is specified or two or four is used. <p>
		/// The left border is defined as the line being located farthest to the left on the
		/// page. It also defines the top and bottom borders in relation to their corners.
		/// </summary>
		public const int LEFT_LINE = 0;

		/// <summary>
		/// Top border. Top border is printed (using {@ajxreports.AjReport#setUseBordersOn})
		/// if top only is specified or two or four is used. <p>
		/// The top border is defined as the line being located farthest up on the
		/// page. It also defines the left and right borders in relation to their corners.
		/// </summary>
		public const int TOP_LINE = 1;

		/// <summary>
		/// Right border. Left border is printed (using {@ajxreports.AjReport#setUseBordersOn})
		/// if right only is specified or two or four is used. <p>
		/// The right border is defined as the line being located farthest to the right on the
		/// page. It also defines the top and bottom borders in relation to their corners.
		/// </summary>
		public const int RIGHT_LINE = 2;

		/// <summary>
		/// Buttom border. Buttom border is printed (using {@ajxreports.AjReport#setUseBordersOn})
		/// if buttom only is specified or two or four is used. <p>
		/// The buttom border is defined as the line being located farthest down on the
		/// page. It also defines the left and right borders in relation to their corners.
		/// </summary>
		public const int BOTTOM_LINE = 3;

		/// <summary>
		/// When using the strategy BORDERS_AROUND_PAGE borders are added to the page
		/// the offset between paper and print margins to adjust for differens in
		/// print areas for differenet printers.<p> 
		/// E.g. the verical offset should normally be 12 which gives 6 points
		/// to the border and 6 points to the borderframe.
		/// </summary>
		public const int BORDER_OFFSET_FORM_PRINTERMARGIN = 0;

		/// <summary>
		/// The distance between the text and the border in points (pt).
		/// (used for cells)
		/// </summary>
		public const int BORDERS_OFFSET_FROM_TEXT = 1;

		/// <summary>
		/// No borders will be drawn.
		/// </summary>
		public const int NO_BORDERS = 0;

		/// <summary>
		/// Borders around the body will be drawn.
		/// </summary>
		public const int BORDERS_AROUND_BODY = 1;

		/// <summary>
		/// Borders around the page will be drawn.
		/// </summary>
		public const int BORDERS_AROUND_PAGE = 2;

		/// <summary>
		/// Borders around the header and footer will be drawn.
		/// </summary>
		public const int BORDERS_AROUND_HEADER_AND_FOOTER = 3;

		/// <summary>
		/// Borders around all parts will be drawn.
		/// </summary>
		public const int BORDERS_AROUND_ALL_PARTS = 4;

		internal int useBordersOn;

		/// <summary>
		/// The default distance to be used for tabs if not explicitly specified.
		/// </summary>
		internal double defaultTabSpaceCm;

		/// <summary>
		/// Parent report to this report. When this report object is added as a subreport the 
		/// parent report is shared and the first report in chain (containing null) is used 
		/// when the report is printed.
		/// </summary>
		internal AjReport parentReport;

		/// <summary>
		/// Sub reports to this report. These sub reports are added in chain to this list, the
		/// parentReport for all of these reports is this report. Parent report field is set to
		/// null for all items in this list.
		/// </summary>
		internal System.Collections.ArrayList subReports;
		internal System.Collections.ArrayList keepWithNextList;

		/// <summary>
		/// Defines where output is redirected, generated in init.
		/// </summary>
		internal AjOutputerInterface outputer;

		/// <summary>
		/// Flag if sub report headers and footers should override these report headers / footers.
		/// </summary>
		internal bool useSubReportHeaderFooter;

		/// <summary>
		/// Flag if header is generated.
		/// </summary>
		internal bool insideHeader;

		/// <summary>
		/// Flag if footer is generated.
		/// </summary>
		internal bool insideFooter;

		/// <summary>
		/// Flag indicating that header / footer is in use but body is empty. Used to determine if
		/// content should be added to first page header / footer or inte standard page header /
		/// footer.
		/// </summary>
		internal bool insertInFirstPage;

		/// <summary>
		/// Calculated amount of space used in page by all body elements.
		/// </summary>
		internal double usedPageSpaceDpi;

		/// <summary>
		/// True if new page should be generated.
		/// </summary>
		internal bool newPageBeforeNextObject;

		private AjDocumentSection currentDocumentSection;

		internal System.Drawing.Graphics g2d;

		/// <summary>
		/// Pages, only used when outputer is of type {@link AjRTFOutputer}.
		/// </summary>
		internal AjBook pages;

		/// <summary>
		/// Calculated page size.
		/// </summary>
		internal AjPrintable page;

		/// <summary>
		/// Page format.
		/// </summary>
		internal System.Drawing.Printing.PageSettings pageSettings;

		/// <summary>
		/// Size of the paper
		/// </summary>
		private AjPaperSize paperSize;

		/// <summary>
		/// Current page left page margin.
		/// </summary>
		internal double currentPageLeftMargin;

		/// <summary>
		/// Current page body width.
		/// </summary>
		internal double currentPageWidth;

		private double marginLeftCm;
		private double marginRightCm;
		private double marginTopCm;
		private double marginBottomCm;

		private double headerHeightCm;
		private double headerBottomMarginCm;

		private double footerHeightCm;
		private double footerTopMarginCm;

		/// <summary>
		/// Optional field to set the margin in points to 
		/// border offsets. Currently used for TOP_LINE.
		/// </summary>
		internal int borderOffsetFrom = BORDERS_OFFSET_FROM_TEXT;

		/// <summary>
		/// Determine if 3D borders should be used or not.
		/// </summary>
		internal bool use3DBorders = true;

		/// <summary>
		/// The distance between the text and the border in points (pt). (used for cells in tables using
		/// colspan or rowspan)
		/// (used for cells)
		/// </summary>
		internal int[] borderOffsetTextPt = new int[]{4, 1, 4, 1};

		/// <summary>
		/// The distance between the edge and the border in points (pt). (used for cells in tables using
		/// colspan or rowspan)
		/// (used for cells).(used for cells in tables using colspan or rowspan)
		/// </summary>
		internal int[] borderOffsetEdgePt = new int[]{24, 24, 24, 24};

		/// <summary>
		/// The width of borders in points (pt). Default are 1, 4th of imperial points.
		/// </summary>
		internal double borderSizePt = 2;

		private string tmpPrintFileName = null;
		/// <summary>
		/// Constructor, creates an instance of the AjReport class. The page is set to 
		/// ajxreports.AjReport#PAGE_A4, margins left = 2cm, right = 1.5cm, top = 1.5cm and
		/// bottom = 1.5cm.
		/// </summary>
		public AjReport()
		{
			// Create empty page
			marginLeftCm = 2.0;
			marginRightCm = 1.5;
			marginTopCm = 1.5;
			marginBottomCm = 1.5;
			paperSize = new AjPaperSize(1);
			subReports = new System.Collections.ArrayList();
			keepWithNextList = new System.Collections.ArrayList();
			defaultTabSpaceCm = 2.0;
		}

		public virtual double MarginLeftCm
		{
			get
			{
				return marginLeftCm;
			}
			set
			{
				marginLeftCm = value;
			}
		}
		public virtual double MarginRightCm
		{
			get
			{
				return marginRightCm;
			}
			set
			{
				marginRightCm = value;
			}
		}
		public virtual double MarginTopCm
		{
			get
			{
				return marginTopCm;
			}
			set
			{
				marginTopCm = value;
			}
		}
		public virtual double MarginBottomCm
		{
			get
			{
				return marginBottomCm;
			}
			set
			{
				marginBottomCm = value;
			}
		}
		public virtual double DefaultTabSpaceCm
		{
			get
			{
				if (parentReport == null)
				{
					return defaultTabSpaceCm;
				}
				else
				{
					return parentReport.DefaultTabSpaceCm;
				}
			}
			set
			{
				defaultTabSpaceCm = value;
			}
		}
		/// <summary>
		/// Call to indicate that this report is a subreport. All subreport members
		/// using functions from the parent report, e.g. header, footer and page. Also
		/// when RTF output printed all subreports creates one big report using the
		/// parent report as body.
		/// </summary>
		/// <param name="report"> - Parent report. </param>
		public virtual AjReport ParentReport
		{
			set
			{
				parentReport = value;
			}
		}

		public virtual int UseBordersOn
		{
			get
			{
				return useBordersOn;
			}
			set
			{
				this.useBordersOn = value;
			}
		}


		public virtual AjPaperSize PaperSize
		{
			get
			{
				return paperSize;
			}
		}
		public virtual double BorderSizePt
		{
			get
			{
				return borderSizePt;
			}
		}

		/// <summary>
		/// Return offset between text and border.
		/// 
		/// </summary>
		/// <param name="line"> Line offset, <seealso cref="#LEFT_LINE"/>, <seealso cref="#TOP_LINE"/>, 
		/// <seealso cref="#RIGHT_LINE"/>, <seealso cref="#BOTTOM_LINE"/>. </param>
		/// <returns> The distance between the text and the border in points (pt). </returns>
		public virtual int getBorderOffsetTextPt(int line)
		{
			return borderOffsetTextPt[line];
		}

		/// <summary>
		/// Return offset between page edge and border.
		/// 
		/// </summary>
		/// <param name="line"> Line offset, <seealso cref="#LEFT_LINE"/>, <seealso cref="#TOP_LINE"/>, 
		/// <seealso cref="#RIGHT_LINE"/>, <seealso cref="#BOTTOM_LINE"/>. </param>
		/// <returns> The distance between the text and the border in points (pt). </returns>
		public virtual int getBorderOffsetEdgePt(int line)
		{
			return borderOffsetEdgePt[line];
		}

		/// <summary>
		/// Set the quality attributes for a given graphical 2D output device.
		/// </summary>
		/// <param name="g2d"> - graphical 2D output device. </param>
		public virtual void initGraphicDevice(System.Drawing.Graphics g2d)
		{
			g2d.PageUnit = System.Drawing.GraphicsUnit.Point;
			g2d.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
		}

		/// <summary>
		/// Get access to the current page size.
		/// </summary>
		/// <returns> Current page size definition.
		/// <p> </returns>
		private AjPage CurrentPage
		{
			get
			{
				if (outputer.splitReportBeforeOutput())
				{
					return (AjPage) pages.getPrintable(pages.getNumberOfPages() - 1);
				}
				else
				{
					return (AjPage) page;
				}
			}
		}

		/// <summary>
		/// Get access to the current page format.
		/// </summary>
		/// <returns> Current page format.
		/// <p> </returns>
		private System.Drawing.Printing.PageSettings CurrentPageSettings
		{
			get
			{
				if (outputer.splitReportBeforeOutput())
				{
					return pages.getPageFormat(pages.getNumberOfPages() - 1);
				}
				else
				{
					return pageSettings;
				}
			}
		}

		/// <summary>
		/// Get current page size body insertion list.
		/// </summary>
		/// <returns> Current page size body insertion.
		/// <p> </returns>
		public System.Collections.ArrayList CurrentInsertionList
		{
			get
			{
				if (currentDocumentSection != null)
				{
					if (insideHeader)
					{
						return currentDocumentSection.Page.Header;
					}
					else if (insideFooter)
					{
						return currentDocumentSection.Page.Footer;
					}
					else
					{
						return currentDocumentSection.Page.Body;
					}
				}
				else
				{
					if (insideHeader)
					{
						if (insertInFirstPage)
						{
							return CurrentPage.HeaderFirstPage;
						}
						else
						{
							return CurrentPage.Header;
						}
					}
					else if (insideFooter)
					{
						if (insertInFirstPage)
						{
							return CurrentPage.FooterFirstPage;
						}
						else
						{
							return CurrentPage.Footer;
						}
					}
					else
					{
						return CurrentPage.Body;
					}
				}
			}
		}
		/// <summary>
		/// Set the height of the footers in {@article.util.AjPaperSize#UNIT_cm}.
		/// The default value is 0. A footer that is specified with a height of 0
		/// will not be used.
		/// </summary>
		/// <seealso cref=  #setFooterTopMarginCm(double) </seealso>
		/// <param name="footerHeightCm"> - Height of footers in cm. </param>
		public virtual double FooterHeightCm
		{
			get
			{
				return footerHeightCm;
			}
			set
			{
				this.footerHeightCm = value;
			}
		}

		/// <summary>
		/// Set the height of the footers top margen in {@link AjPaperSize#UNIT_cm UNIT_cm}.
		/// The default value is 0.
		/// </summary>
		/// <seealso cref=  #setFooterHeightCm(double) </seealso>
		/// <param name="footerTopMarginCm"> - Height of footers top margin in cm. </param>
		public virtual double FooterTopMarginCm
		{
			get
			{
				return footerTopMarginCm;
			}
			set
			{
				this.footerTopMarginCm = value;
			}
		}
		private int firstPagenumber = -1;
		/// <summary>
		/// Sets the start page number used for next page, used when generating indexes.
		/// </summary>
		/// <param name="firstPagenumber"> - starting page number. </param>
		public virtual int FirstPagenumber
		{
			get
			{
				return firstPagenumber;
			}
			set
			{
				this.firstPagenumber = value;
			}
		}
		/// <summary>
		/// Set the height of the headers bottom margin in {@link AjPaperSize#UNIT_cm UNIT_cm}. Will only have effect
		/// if an actual header is also used.
		/// </summary>
		/// <seealso cref= #setHeaderHeightCm(double) </seealso>
		/// <param name="headerBottomMarginCm"> - Height of footers in cm. </param>
		public virtual double HeaderBottomMarginCm
		{
			get
			{
				return headerBottomMarginCm;
			}
			set
			{
				this.headerBottomMarginCm = value;
			}
		}
		/// <summary>
		/// Set the height of the headers in {@link AjPaperSize#UNIT_cm UNIT_cm}.
		/// The default value is 0. A header that is specified with a height of 0
		/// will not be used.
		/// </summary>
		/// <seealso cref= #setHeaderBottomMarginCm(double) </seealso>
		/// <param name="headerHeightCm"> - Height of headers in cm. </param>
		public virtual double HeaderHeightCm
		{
			get
			{
				return headerHeightCm;
			}
			set
			{
				this.headerHeightCm = value;
			}
		}

		/// <summary>
		/// Called when printing a page. This method is called by the underlying system print
		/// system and should <STRONG><i>not</i></STRONG> be invoked. Used extensively for XSL
		/// outputs.
		/// </summary>
		/// <param name="graphics"> Graphical 2D output device. </param>
		/// <param name="pageFormat"> Page format for the page to be printed, the actual size of the page
		/// when indexing allways the actual page size, when output all of the printed pages,
		/// even when indexing are reported with it's actual page format. </param>
		/// <param name="pageIndex"> Page number. </param>
		/// <returns> Status of print operation. </returns>
		public virtual AjPrintableConstants print(System.Drawing.Graphics graphics, System.Drawing.Printing.PageSettings pageFormat, int pageIndex)
		{
			// Only one page, no subpages, all pages created in this store
			if (pageIndex > 0)
			{
				return AjPrintableConstants.NO_SUCH_PAGE;
			}

			g2d = graphics;
			initGraphicDevice(g2d);
			generateReportPages();

			throw new Exception("exception_no_print");
		}

		/// <summary>
		/// Add a Paragraph.
		/// </summary>
		/// <param name="ajParagraph"> - Paragraph to be added. </param>
		public virtual void addParagraph(AjParagraph ajParagraph)
		{
			// Sub-reports forward everything to the parent. Only the top report lays out content.
			if (parentReport == null)
			{
				if (outputer.splitReportBeforeOutput())
				{
					// RTF
					if (ajParagraph.HardPageBreakBeforeObject)
					{
						generateNewPage();
					}

					addPrintObjectToActivePage(ajParagraph);
				}
				else
				{
					// XSL, PDF
					if (!ajParagraph.HardPageBreakBeforeObject)
					{
						// A pending addPageBreak in flowing mode becomes a hard break on the next
						// paragraph or table. An explicit hard break on the object is kept.
						ajParagraph.HardPageBreakBeforeObject = newPageBeforeNextObject;
					}
					newPageBeforeNextObject = false;
					CurrentInsertionList.Add(ajParagraph);
				}
			}
			else
			{
				parentReport.addParagraph(ajParagraph);
			}
		}

		/// <summary>
		/// Add a Bookmark.
		/// </summary>
		/// <param name="bookmark"> - Bookmark to be added. </param>
		public virtual void addBookmark(AjBookmark bookmark)
		{
			// Bookmarks are added to the current list directly, without splitting pages.
			// Sub-reports forward them to the parent report.
			if (parentReport == null)
			{
				CurrentInsertionList.Add(bookmark);
			}
			else
			{
				parentReport.addBookmark(bookmark);
			}
		}

		public virtual void addTable(AjTable ajTable)
		{
			if (parentReport == null)
			{
				// As default if no separate define default to XSL other start checking
				if (outputer.splitReportBeforeOutput())
				{
					// RTF
					if (ajTable.HardPageBreakBeforeObject)
					{
						generateNewPage();
					}

					addPrintObjectToActivePage(ajTable);
				}
				else
				{
					// XSL and others
					if (!ajTable.HardPageBreakBeforeObject)
					{
						ajTable.HardPageBreakBeforeObject = newPageBeforeNextObject;
					}
					newPageBeforeNextObject = false;
					CurrentInsertionList.Add(ajTable);
				}
			}
			else
			{
				parentReport.addTable(ajTable);
			}
		}

		public AjXbrlSection addXbrlSection(string xbrlAttrValue, string xbrlValue, bool isContinuedSection, AjXbrlSection startElement)
		{
			if (parentReport != null)
			{
				return parentReport.addXbrlSection(xbrlAttrValue, xbrlValue, isContinuedSection, startElement);
			}
			AjXbrlSection xbrlSection = new AjXbrlSection(xbrlAttrValue, xbrlValue, isContinuedSection, startElement);
			CurrentInsertionList.Add(xbrlSection);
			return xbrlSection;
		}

		public AjXbrlTuple addXbrlTuple(string scopeData, AjXbrlTuple startElement)
		{
			if (parentReport != null)
			{
				return parentReport.addXbrlTuple(scopeData, startElement);
			}
			AjXbrlTuple xbrlTuple = new AjXbrlTuple(scopeData, startElement);
			CurrentInsertionList.Add(xbrlTuple);
			return xbrlTuple;
		}

		/// <summary>
		/// Add a table of content to this report. This generic format will create
		/// paragraphs that generates a table of content page. This table of content
		/// page will be placed in the report from where this method is executed.
		/// The format of the entrys in the table of content is retrived from the 
		/// table of content object.
		/// <p>
		/// If it is required to group the table of content this is simpliest done in
		/// the table of content object, and not in the report. The report method will
		/// generate one table of content for RTF outputs and one for XSL and PDF.
		/// <p>
		/// <pre>
		/// Using a callback method to return format style makes it possible to handle format
		/// styles outside the report. Typical use is when a company wants company and person
		/// specific formats without these must see this generic class. Another use is to 
		/// handle style changes outside the report without changes in the report, etc, etc.
		/// This method returns a format template / style and adds the following paragraph
		/// format to the report where the text must be retrived from table of content and 
		/// the page number is a table of content page number. Example on a simple table of
		/// content page format table :
		/// 
		///   String text1;
		///   String text2;
		///   String text3;
		///   ....
		///   String textN;
		/// 
		///   AjParagraph paragraph1;
		///   AjParagraph paragraph2;
		///   AjParagraph paragraph3;
		///   ....
		///   AjParagraph paragraphN;
		/// 
		///   paragraph1.addTabPosition(AjParagraph.RIGHT, textWidth - 3mm);
		///   paragraph1.addText(text1);
		///   paragraph1.addTab();
		///   paragraph1.addTOCPageNumberField(text1);
		/// 
		///   paragraph2.addTabPosition(AjParagraph.RIGHT, textWidth - 3mm);
		///   paragraph2.addText(text2);
		///   paragraph2.addTab();
		///   paragraph2.addTOCPageNumberField(text2);
		/// 
		///   paragraph3.addTabPosition(AjParagraph.RIGHT, textWidth - 3mm);
		///   paragraph3.addText(text3);
		///   paragraph3.addTab();
		///   paragraph3.addTOCPageNumberField(text3);
		/// 
		///   ....
		/// 
		///   paragraphN.addTabPosition(AjParagraph.RIGHT, textWidth - 3mm);
		///   paragraphN.addText(textN);
		///   paragraphN.addTab();
		///   paragraphN.addTOCPageNumberField(textN);
		/// </pre> </param>
		/// <param name="toc"> - Table of content generic definitions. </param>
		/// <param name="findFormatStyle"> - Callback method to receive format styles. The name of the
		/// format style to be returned is sent as a parameter to obtain the correct format style template / style.
		/// <p> </param>
		public virtual void addTableOfContent(AjTableOfContent toc, FindFormatStyleCallBack findFormatStyle)
		{
			if (parentReport == null)
			{
				// As default if no separate define default to XSL other start checking
				if (outputer.splitReportBeforeOutput())
				{
					// RTF
					if (toc.entriesSize() > 0)
					{
						AjParagraphTemplate normalStyle = (AjParagraphTemplate) findFormatStyle("Normal");
						if (normalStyle != null)
						{
							AjParagraph emptyParagraph = new AjParagraph(this, normalStyle);
							addParagraph(emptyParagraph);
						}

						for (int i = 0; i < toc.entriesSize(); i++)
						{
							AjTableOfContentEntry entry = toc.getEntry(i);

							AjParagraph entryParagraph = new AjParagraph(this, toc.getFormatStyle(entry.level).style as AjParagraphTemplate);
							// Tab alignment 2 with a position 0.5 cm inside the body width
							// right-aligns the page number; currentPageWidth must already be set
							// by a page.
							entryParagraph.addTabPosition(2, currentPageWidth - 0.5);
							entryParagraph.addText(entry.text);
							entryParagraph.addTab();
							entryParagraph.addTOCPageNumberField(entry.text, entry.level, entry.bookmark);
							addParagraph(entryParagraph);
						}
					}
				}
				else
				{
					CurrentInsertionList.Add(toc);
				}
			}
			else
			{
				parentReport.addTableOfContent(toc, findFormatStyle);
			}
		}

		/// <summary>
		/// Used to add margin after header if required.
		/// </summary>
		public void AddMarginAfterHeader()
		{
			// Pads the header with a span up to its reserved size when the measured content is
			// shorter.
			double newSpace = AjPaperSize.getCmFromDpi(CurrentPage.HeaderSizeWithMarginDpi) - CurrentPage.HeaderCalculatedHeightCm;

			if (newSpace > 0)
			{
				CurrentInsertionList.Add(new AjSpan(newSpace));
			}
		}

		/// <summary>
		/// Add empty last row on page to ensure that there exists no structuring /
		/// tables with heighest size on right page.
		/// </summary>
		public void AddLeftOfPage()
		{
			// Requires pages to exist, so this is only valid after the RTF book has been created.
			if (pages.getNumberOfPages() > 0)
			{
				if (outputer.splitReportBeforeOutput())
				{
					CurrentInsertionList.Add(new AjSpan(AjPaperSize.getCmFromDpi(leftOfPageDpi())));
				}
			}
		}

		/// <summary>
		/// Add a List.
		/// </summary>
		/// <param name="ajList"> - List to be added. </param>
		public virtual void addList(AjList ajList)
		{
			if (parentReport == null)
			{
				if (outputer.splitReportBeforeOutput())
				{
					// RTF
					addPrintObjectToActivePage(ajList);
				}
				else
				{
					// XSL and others
					ajList.HardPageBreakBeforeObject = newPageBeforeNextObject;
					newPageBeforeNextObject = false;
					CurrentInsertionList.Add(ajList);
				}
			}
			else
			{
				parentReport.addList(ajList);
			}
		}

		/// <summary>
		/// Add a Image.
		/// </summary>
		/// <param name="ajImage"> - Image to be added. </param>
		public virtual void addImage(AjImage ajImage)
		{
			if (parentReport == null)
			{
				if (outputer.splitReportBeforeOutput())
				{
					// RTF
					addPrintObjectToActivePage(ajImage);
				}
				else
				{
					// XSL and others
					CurrentInsertionList.Add(ajImage);
				}
			}
			else
			{
				parentReport.addImage(ajImage);
			}
		}

		/// <summary>
		/// Force a page-break at once and go to next page.
		/// </summary>
		public virtual void addPageBreak()
		{
			if (parentReport != null)
			{
				parentReport.addPageBreak();
			}
			else if (outputer.splitReportBeforeOutput())
			{
				// RTF
				generateNewPage();
			}
			else
			{
				// XSL and others
				newPageBeforeNextObject = true;
			}
		}

		/// <summary>
		/// New addDocumentSection... Ignoring section attributes until supported.
		/// </summary>
		/// <param name="sectionId"> </param>
		/// <param name="pft"> </param>
		public virtual void addDocumentSection(string sectionId, PageFormatTemplate pft)
		{
			if (insideHeader || insideFooter)
			{
				throw new Exception("addDocumentSection called inside a header or footer.");
			}

			if (outputer.splitReportBeforeOutput())
			{
				// RTF
				generateNewPage(sectionId, pft);
			}
			else
			{
				// XSL and others
				currentDocumentSection = null;
				System.Collections.ArrayList list = CurrentInsertionList;

				currentDocumentSection = new AjDocumentSection(sectionId, this);

				if (pft != null)
				{
					// Set up the section.
					currentDocumentSection.Page.HeaderBottomMarginCm = pft.HeaderMarginBottomCm;
					currentDocumentSection.Page.FooterTopMarginCm = pft.FooterMarginTopCm;
					currentDocumentSection.Page.HeaderMinHeightCm = pft.HeaderMinHeightCm;
					currentDocumentSection.Page.FooterMinHeightCm = pft.FooterMinHeightCm;
					currentDocumentSection.PageBottomMarginCm = pft.PageBottomMarginCm;
					currentDocumentSection.PageLeftMarginCm = pft.PageLeftMarginCm;
					currentDocumentSection.PageRightMarginCm = pft.PageRightMarginCm;
					currentDocumentSection.PageTopMarginCm = pft.PageTopMarginCm;
					currentDocumentSection.PageHeightCm = pft.PageHeightCm;
					currentDocumentSection.PageWidthCm = pft.PageWidthCm;
					currentDocumentSection.FirstPagenumber = pft.FirstPagenumber;
				}

				list.Add(currentDocumentSection);

				insideHeader = true;
				header(sectionId);
				insideHeader = false;

				insideFooter = true;
				footer(sectionId);
				insideFooter = false;
			}
		}

		/// <summary>
		/// Add subreport. Please note that breakPage and useSubReportHeaderFooter work as described
		/// for some of the results if also output to IP is activated.
		/// </summary>
		/// <param name="report"> </param>
		/// <param name="breakPage"> if true page break is activated before and after the subreport body
		/// is printed. If false then a page break is only activated before the subreport body. If
		/// page is empty before body start for the subreport then no break is activated before
		/// the subreport body is started. </param>
		/// <param name="useSubReportHeaderFooter"> if true this report headers and footers is not
		/// printed. When subreport is RTF then the headers and footers are not printed. When IP
		/// printing is used a break will be activated before the subreport body is printed if
		/// necessary irrespective if breakPage is set to true or false. </param>
		public void addSubReport(AjReport report, bool breakPage, bool useSubReportHeaderFooter)
		{
			if (parentReport == null)
			{
				// Set flag indicating that headers / footers should not be printed (if set)
				report.useSubReportHeaderFooter = useSubReportHeaderFooter;

				// Set common parent to child reports
				report.ParentReport = this;

				// Add report to sublist
				subReports.Add(report);

				// Breaks before the sub-report only if content already exists and breakPage is
				// set. Using the sub-report's header and footer always forces the break.
				if ((CurrentInsertionList.Count > 0 && breakPage) || useSubReportHeaderFooter)
				{
					addPageBreak();
				}

				report.body();

				// Remove from sublist
				subReports.RemoveAt(subReports.Count - 1);

				// The list checked is whatever list is current after the body ran, not the list
				// from before it.
				if (CurrentInsertionList.Count > 0)
				{
					if (breakPage || useSubReportHeaderFooter)
					{
						addPageBreak();
					}
				}
			}
			else
			{
				// Recursive calls are redirected to top report class.
				parentReport.addSubReport(report, breakPage, useSubReportHeaderFooter);
			}
		}

		/**
		 * Experimental pagebreak methods.
		 */
		/// <summary>
		/// Specify start and end for area where no partial sections may be printed. Do not
		/// print, start a new page and print dictionaries as a non broken section if section
		/// overflow current page.<p>
		/// 
		/// Use "AREA_START_DELIMITER{1|0}varName/prefixText/suffixText/AREA_END_DELIMITER" where the
		/// 1 or 0 and variable specifies if the variable value should be used. A table is used as
		/// collection of cells and items are spread over cells and the delimiters can be placed in
		/// for instance first cell in first row and second cell in last row to specify the break
		/// sequence.<p>
		/// 
		/// Example where first parameter is in parantheses and second is breakline delimited, no
		/// break is allowed after first javac if second parameter has a value, or after break line
		/// delimited second parameter. This will generate a returntext at the end of line where that
		/// function is placed.<p>
		/// <pre>
		/// "... in targetluodei##NO_PAGEBREAK_START1/(##$P(1)##/##/2)##NO_PAGEBREAK_END## "
		/// </pre><p>
		/// </summary>
		/// <param name="start"> Start of the area where no page break sequence activated if true,
		/// page break sequence deactived if false. </param>
		public virtual void doNotPrintEmptySections(bool start)
		{
		}

		/// <summary>
		/// Specify start and end for area where empty rows should not be printed.
		/// </summary>
		/// <param name="start"> Start of the area where no page break sequence activated if true,
		/// page break sequence deactived if false. </param>
		public virtual void doNotPrintEmptyLines(bool start)
		{
		}

		/// <summary>
		/// Specify start and end for area where no pagebreaks occur. Pagebreak occur when
		/// pagebreak is opened. The noPageBreakSection is more general and should be
		/// used unless page break is required explicitly.
		/// </summary>
		/// <param name="start"> Start of the area where no page break sequence activated if true,
		/// page break sequence deactived if false. </param>
		public virtual void noPageBreakSection(bool start)
		{
		}

		/// <summary>
		/// Method that does the printing of the report. It analyses the report and initiates the
		/// different parts of the report. This method should normally never be changed by
		/// inherited classes.
		/// </summary>
		/// <param name="outputer"> - Outputer to be used when generating the report. </param>
		public virtual void generateOutput(AjOutputerInterface outputer)
		{
			this.outputer = outputer;
			pageSettings = new System.Drawing.Printing.PageSettings();

			// PaperSize values are hundredths of an inch; paper size in points is scaled by
			// 100/72, so 595 pt gives 826.
			System.Drawing.Printing.PaperSize letter = new System.Drawing.Printing.PaperSize("Letter Size", 850, 1100);

			AjPaperSize paperSize = this.paperSize;
			letter.Width = (int)(paperSize.WidthDpi * 100.0 / 72.0);
			letter.Height = (int)(paperSize.HeightDpi * 100.0 / 72.0);

			// Margins are set from the point value without unit conversion, although PageSettings
			// margins are hundredths of an inch. Downstream code reads them back as points.
			pageSettings.Margins.Left = (int) Math.Round(AjPaperSize.getDpiFromCm(marginLeftCm));
			pageSettings.Margins.Top = (int)AjPaperSize.getDpiFromCm(marginTopCm);
			pageSettings.Margins.Right = (int)AjPaperSize.getDpiFromCm(marginRightCm);
			pageSettings.Margins.Bottom = (int)AjPaperSize.getDpiFromCm(marginBottomCm);
			pageSettings.PaperSize = letter;
			pageSettings.Landscape = false;

			if (outputer.splitReportBeforeOutput())
			{
				// RTF
				pages = new AjBook();
				generatePages();
				outputer.outputReport(pages);
			}
			else
			{
				// XSL and others
				page = new AjPage(this);
				generatePage();
				// Trailing empty paragraphs are trimmed from the top-level body and from each
				// section body before output.
				RemoveEmptyParagraphsAtTheEndOfSections(((AjPage) page).Body);
				outputer.outputReport(page, pageSettings);
			}
		}

		private void RemoveEmptyParagraphsAtTheEndOfSections(System.Collections.ArrayList body)
		{
			RemoveEmptyParagraphsInList(body);

			foreach (object item in body)
			{
				if (item is AjDocumentSection)
				{
					AjDocumentSection section = (AjDocumentSection) item;
					RemoveEmptyParagraphsInList(section.Page.Body);
				}
			}
		}

		/// <summary>
		/// Removes empty paragraphs from the end of the list, stopping at the first non-empty item.
		/// Index 0 is never removed, so a list never becomes empty this way.
		/// </summary>
		private void RemoveEmptyParagraphsInList(System.Collections.ArrayList body)
		{
			for (int i = body.Count - 1; i > 0; i--)
			{
				if (!(body[i] is AjParagraph) || !IsParagraphEmpty((AjParagraph) body[i]))
				{
					break;
				}
				else
				{
					body.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// A paragraph is empty when no line holds data. A line holds no data when it has no items,
		/// or exactly two bookmarks.
		/// </summary>
		private bool IsParagraphEmpty(AjParagraph p)
		{
			bool hasData = false;

			foreach (object item in p.rowList)
			{
				AjLine line = (AjLine) item;
				hasData = hasData || LineHasData(line);
			}

			return !hasData;
		}

		private bool LineHasData(AjLine line)
		{
			if (line.Count == 0)
			{
				return false;
			}
			else if (line.Count == 2 && ((line[0] is AjBookmark) && (line[1] is AjBookmark)))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// A page counts as empty when it contains only empty paragraphs and spans. Any other
		/// object, or an empty body, is decided accordingly.
		/// </summary>
		private bool CheckIfPageIsEmpty(System.Collections.ArrayList body)
		{
			for (int i = 0; i < body.Count; i++)
			{
				if (body[i] is AjParagraph)
				{
					if (!IsParagraphEmpty((AjParagraph) body[i]))
					{
						return false;
					}
				}
				else if (!(body[i] is AjSpan))
				{
					return false;
				}

			}

			return true;
		}

		/// <summary>
		/// Deletes the last page if it is empty. The first page is never deleted here.
		/// </summary>
		private void RemoveEmptyPage()
		{
			if (pages != null && pages.getNumberOfPages() > 1)
			{
				AjPage page = (AjPage) pages.getPrintable(pages.getNumberOfPages() - 1);
				if (page != null && page.Body != null)
				{
					bool isEmpty = CheckIfPageIsEmpty(page.Body);

					if (isEmpty)
					{
						pages.deletePage(pages.getNumberOfPages() - 1);
					}
				}
			}
		}

		/// <summary>
		/// Method used to specify if first page should be printed using different header
		/// and footer than the rest of the pages.
		/// </summary>
		/// <returns> True indicates that the first page uses another header and footer. </returns>
		public virtual bool useDifferentHeaderFooterOnFirstPage()
		{
			return false;
		}

		/// <summary>
		/// Method used to layout the header. The header can be described using
		/// helper methods determening the page size, body contents and default 
		/// tab formats. If the specified page is the first page to be printed.
		/// The required objects can be preloaded into the <seealso cref="AjHeader class"/>.
		/// 
		/// </summary>
		/// <seealso cref=  AjPrintable#getHeader </seealso>
		/// <param name="firstPage"> - indicates if current page is first page of report. </param>
		/// <exception cref="Exception"> If header cant be created. </exception>
		public virtual void header(bool firstPage)
		{
			// Not used to documents, only for backwards compatability
		}

		/// <summary>
		/// Generates the header, uses query values for form arguments to create a matching
		/// header.
		/// </summary>
		/// <param name="sectionId"> - current section. </param>
		public virtual void header(string sectionId)
		{
			// Not used to documents, only for backwards compatability
		}

		/// <summary>
		/// Method used to layout the footer. The footer can be described using
		/// helper methods determening the page size, body contents and default 
		/// tab formats. If the specified page is the first page to be printed.
		/// The required objects can be preloaded into the <seealso cref="AjFooter class"/>.
		/// 
		/// </summary>
		/// <seealso cref=  AjPrintable#getFooter </seealso>
		/// <param name="firstPage"> - indicates if current page is first page of report. </param>
		/// <exception cref="Exception"> If footer cant be created. </exception>
		public virtual void footer(bool firstPage)
		{
			// Not used to documents, only for backwards compatability
		}

		/// <summary>
		/// Generates footer... The actual support for headers and footers defined here depends on the
		/// actual output, some outputs may not support headers and footers. Check with the 
		/// output to see how the footer will be displayed.
		/// The document provided below the prologue will be used as footer, if no footer is 
		/// provided a errorus footer will be printed.
		/// </summary>
		/// <param name="sectionId"> - current section. </param>
		public virtual void footer(string sectionId)
		{
			// Not used to documents, only for backwards compatability.
		}

		/// <summary>
		/// Method used to layout the body <p> This method is obsolete with the inclusion of
		/// document descriptors as body.
		/// </summary>
		/// <exception cref="Exception"> - if body cant be created. </exception>
		public virtual void body()
		{
			// Not used to documents, only for backwards compatability
		}

		/// <summary>
		/// Used to print objects behind the content of the report. Could
		/// for instance be used to print a company logo or a picture. The
		/// object is drawn on the graphics class, just like Java output.
		/// The test should use pageFormat to find out the charactaristics of the
		/// page, e.g. width and height.
		/// </summary>
		/// <param name="graphics"> Graphics class/device/printer where output is generated. </param>
		/// <param name="pageFormat"> Page properties. Can be used to check width, height and margins. </param>
		/// <param name="pageNo"> Page number. </param>
		/// <param name="noOfPages"> Number of pages. May not always be present, ex. AjXslXmlReader. </param>
		public virtual void background(System.Drawing.Graphics graphics, System.Drawing.Printing.PageSettings pageFormat, int pageNo, int noOfPages)
		{
			// No background printed by default.
		}

		/// <summary>
		/// Draw 3D box using java graphical device.
		/// </summary>
		/// <param name="g"> - graphical device. </param>
		/// <param name="x"> - x position in points. </param>
		/// <param name="y"> - y position in points. </param>
		/// <param name="width"> - width position in points. </param>
		/// <param name="height"> - height position in points. </param>
		/// <param name="use3D"> - true is 3D shadows should be used. </param>
		/// <param name="lineWidth">
		/// - Line width. </param>
		internal virtual void draw3DBox(System.Drawing.Graphics g, double x, double y, double width, double height, bool use3D, double lineWidth)
		{
			// Do nothing (only for XSL Parsing purposes)
		}

		internal virtual void drawBorders(System.Drawing.Graphics graphics, System.Drawing.Printing.PageSettings pageFormat, AjPage page)
		{
			// Do nothing (backwards compatibility)
		}

		private double leftOfPageDpi()
		{
			double viewable = CurrentPage.HeaderSizeWithMarginDpi + CurrentPage.FooterSizeWithMarginDpi;

			// If header and footer uses defined space generate additional unused body space
			if (viewable == 0)
			{
				viewable += additionalTopMarginWithoutHeaderFooterDPI;
			}
			else
			{
				viewable += additionalTopMarginWithHeaderFooterDPI;
			}

			// Uses the report's own paperSize height even for pages that got a different size from
			// a PageFormatTemplate; only the margins follow the current page's settings.
			return paperSize.HeightDpi - CurrentPageSettings.Margins.Top - CurrentPageSettings.Margins.Bottom - viewable - usedPageSpaceDpi;
		}

		/// <summary>
		/// Additional space added between bottom of body and end of page.
		/// </summary>
		private const double additionalTopMarginWithHeaderFooterDPI = 18.0;
		private const double additionalTopMarginWithoutHeaderFooterDPI = 19.0;

		/// <summary>
		/// Places one object on the current RTF page, splitting it across pages when it does not
		/// fit. Outside header and footer, objects marked keep-with-next are only queued. Any
		/// non-keep object first flushes the queue, so the queued run lands together with it.
		/// Inside a header or footer the queue is bypassed.
		/// </summary>
		private void addPrintObjectToActivePage(AjPrintObjectInterface poi)
		{
			if (!insideHeader && !insideFooter)
			{
				if (poi.getKeepWithNext())
				{
					keepWithNextList.Add(poi);
					return ;
				}

				finishKeepWithNextList();
			}

			AjPrintObjectInterface nextSplit = null;
			double height = poi.getHeightDpi(g2d, currentPageLeftMargin, currentPageWidth, pagenoCalculateWidth, numberOfPagesCalculateWidth);

			// leftOfPageDpi is read again on every check because generateNewPage resets
			// usedPageSpaceDpi and the page in between.
			if (height > leftOfPageDpi())
			{
				if (poi.canSplitVert(leftOfPageDpi()))
				{
					// Each pass splits off the part that fits, adds it, and starts a new page. The
					// remainder becomes poi. The loop ends when the remainder fits, or when it can
					// no longer split; in that case it is placed alone on another fresh page.
					while (height > leftOfPageDpi())
					{
						if (poi.canSplitVert(leftOfPageDpi()))
						{
							nextSplit = poi.splitVert(leftOfPageDpi());
							// The height is measured again after splitVert because the object now
							// holds only the part that fits the page.
							height = poi.getHeightDpi(g2d, currentPageLeftMargin, currentPageWidth, pagenoCalculateWidth, numberOfPagesCalculateWidth);
							CurrentInsertionList.Add(poi);
							usedPageSpaceDpi += height;
							generateNewPage();

							poi = nextSplit;
							if (poi != null)
							{
								height = poi.getHeightDpi(g2d, currentPageLeftMargin, currentPageWidth, pagenoCalculateWidth, numberOfPagesCalculateWidth);
							}
							else
							{
								height = 0;
							}
						}
						else
						{
							generateNewPage();
							CurrentInsertionList.Add(poi);
							poi = null;
							usedPageSpaceDpi += height;
							height = 0;
						}
					}

					// A remainder that fits on the fresh page is added after the loop. The branch
					// that places an unsplittable remainder sets poi to null, so that object is
					// never added twice.
					if (poi != null)
					{
						height = poi.getHeightDpi(g2d, currentPageLeftMargin, currentPageWidth, pagenoCalculateWidth, numberOfPagesCalculateWidth);
						CurrentInsertionList.Add(poi);
						usedPageSpaceDpi += height;
					}
				}
				else
				{
					// An object that cannot split starts on a new page even if it is taller than a
					// whole page; nothing further limits its height.
					generateNewPage();
					CurrentInsertionList.Add(poi);
					usedPageSpaceDpi += height;
				}
			}
			else
			{
				CurrentInsertionList.Add(poi);
				usedPageSpaceDpi += height;
			}
		}

		/// <summary>
		/// Calculated height of keep with next list.
		/// </summary>
		/// <returns> Height. </returns>
		private double keepWithNextListHeightDpi()
		{
			double height = 0.0;
			System.Collections.IEnumerator iter = keepWithNextList.GetEnumerator();

			while (iter.MoveNext())
			{
				AjPrintObjectInterface poi = (AjPrintObjectInterface) iter.Current;
				height += poi.getHeightDpi(g2d, currentPageLeftMargin, currentPageWidth, pagenoCalculateWidth, numberOfPagesCalculateWidth);
			}

			return height;
		}

		/// <summary>
		/// Generate last part of keep with next list.
		/// </summary>
		private void finishKeepWithNextList()
		{
			if (keepWithNextList.Count > 0)
			{
				double height = keepWithNextListHeightDpi();

				if (height > leftOfPageDpi())
				{
					generateNewPage();
				}

				System.Collections.IEnumerator iter = keepWithNextList.GetEnumerator();

				while (iter.MoveNext())
				{
					AjPrintObjectInterface poi = (AjPrintObjectInterface) iter.Current;
					height = poi.getHeightDpi(g2d, currentPageLeftMargin, currentPageWidth, pagenoCalculateWidth, numberOfPagesCalculateWidth);

					if (height > leftOfPageDpi())
					{
						generateNewPage();
					}
					CurrentInsertionList.Add(poi);
					usedPageSpaceDpi += height;
				}

				keepWithNextList.Clear();
			}
		}

		/// <summary>
		/// Generate complete report, using a stem of the Print class.
		/// </summary>
		private void generatePages()
		{
			System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();

			// Events for printify
			doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintPageEvent);
			doc.EndPrint += new System.Drawing.Printing.PrintEventHandler(EndPrintEvent);

			// Set output file
			doc.PrinterSettings.PrintToFile = true;
			tmpPrintFileName = System.IO.Path.GetTempFileName();
			doc.PrinterSettings.PrintFileName = tmpPrintFileName;

			// Initiate preview
			System.Drawing.Printing.StandardPrintController printController = new System.Drawing.Printing.StandardPrintController();
			doc.PrintController = printController;
			System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				doc.Print();
			}
			finally
			{
				// The cursor is restored in finally so an exception from Print or the report code
				// still resets it.
				System.Windows.Forms.Cursor.Current = oldCursor;

				// Release all resources
				doc.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(PrintPageEvent);
				doc.Dispose();
			}
		}

		/// <summary>
		/// The temp file is deleted on a separate thread after a delay. The print spooler may still
		/// hold it when EndPrint fires.
		/// </summary>
		private void EndPrintEvent(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// Warning document handlers should not have to delete a file
			System.Threading.Thread timer = new System.Threading.Thread(new System.Threading.ThreadStart(this.DeleteFile));
			timer.Start();
		}

		private void DeleteFile()
		{
			// The file gets one retry after 1 s. Failure to delete is swallowed.
			System.Threading.Thread.Sleep(50);

			if (System.IO.File.Exists(tmpPrintFileName))
			{
				try
				{
					System.IO.File.Delete(tmpPrintFileName);
				}
				catch (System.Exception)
				{
					try
					{
						System.Threading.Thread.Sleep(1000);

						if (System.IO.File.Exists(tmpPrintFileName))
						{
							System.IO.File.Delete(tmpPrintFileName);
						}
					}
					catch (System.Exception)
					{
						//its not mandatory to delete the file.
					}
				}
			}
		}

		/// <summary>
		/// Method called by Print class for printing one page.
		/// </summary>
		/// <param name="sender"> - calling class. </param>
		/// <param name="e"> - printing event parameters. </param>
		private void PrintPageEvent(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			g2d = e.Graphics;

			initGraphicDevice(g2d);

			generateReportPages();
		}

		/// <summary>
		/// Generate page number and prepare for next page.
		/// </summary>
		private void generateNewPage(string sectionId = "", PageFormatTemplate pft = null)
		{
			// A lone first page with an empty body is dropped, so a report that breaks before any
			// content does not start with a blank page.
			if (pages.getNumberOfPages() == 1 && ((AjPage) pages.getPrintable(0)).Body.Count == 0)
			{
				pages.deletePage(0);
			}

			// A new section also discards a trailing page that holds only empty paragraphs and
			// spans.
			if (pages.getNumberOfPages() > 1 && !(String.IsNullOrEmpty(sectionId)))
			{
				RemoveEmptyPage();
			}

			// Present object (header or sub report) added to report here
			AddLeftOfPage();
			// The innermost active sub-report, which is the last one pushed by addSubReport,
			// decides whose header and footer are used.
			AjReport subReport = (subReports.Count == 0) ? null : (AjReport) subReports[(int) subReports.Count - 1];
			AjPage newpage = new AjPage(this);

			// Print pageformat
			System.Drawing.Printing.PageSettings pf;
			AjPage prevPage;
			// A plain break keeps the previous page's format, section id and header and footer
			// margins. A template builds a fresh format from the template. Otherwise the report
			// defaults are used.
			if (String.IsNullOrEmpty(sectionId) && pft == null && pages.getNumberOfPages() > 0)
			{
				pf = (System.Drawing.Printing.PageSettings) pages.getPageFormat(pages.getNumberOfPages() - 1).Clone();
				sectionId = pages.getPageSectionId(pages.getNumberOfPages() - 1);
				prevPage = (AjPage) pages.getPrintable(pages.getNumberOfPages() - 1);

				newpage.HeaderBottomMarginCm = prevPage.HeaderBottomMarginCm;
				newpage.FooterTopMarginCm = prevPage.FooterTopMarginCm;
				newpage.HeaderMinHeightCm = prevPage.HeaderMinHeightCm;
				newpage.FooterMinHeightCm = prevPage.FooterMinHeightCm;
			}
			else if (pft != null)
			{
				pf = new System.Drawing.Printing.PageSettings();
				newpage.HeaderBottomMarginCm = pft.HeaderMarginBottomCm;
				newpage.FooterTopMarginCm = pft.FooterMarginTopCm;
				newpage.HeaderMinHeightCm = pft.HeaderMinHeightCm;
				newpage.FooterMinHeightCm = pft.FooterMinHeightCm;
				newpage.FirstPagenumber = pft.FirstPagenumber;

				System.Drawing.Printing.PaperSize letter = new System.Drawing.Printing.PaperSize("Letter Size", 850, 1100);
				// PaperSize dimensions are in hundredths of an inch. The width in cm is scaled by
				// 100 before conversion; 21 cm gives about 826.
				letter.Width = (int) AjPaperSize.getInchFromCm(pft.PageWidthCm * 100);
				letter.Height = (int) AjPaperSize.getInchFromCm(pft.PageHeightCm * 100);
				pf.PaperSize = letter;
				pf.Margins.Left = (int)Math.Round(AjPaperSize.getDpiFromCm(pft.PageLeftMarginCm));
				pf.Margins.Top = (int)AjPaperSize.getDpiFromCm(pft.PageTopMarginCm);
				pf.Margins.Right = (int)AjPaperSize.getDpiFromCm(pft.PageRightMarginCm);
				pf.Margins.Bottom = (int)AjPaperSize.getDpiFromCm(pft.PageBottomMarginCm);
				pf.Landscape = false;
			}
			else
			{
				pf = (System.Drawing.Printing.PageSettings) pageSettings.Clone();
				newpage.HeaderBottomMarginCm = HeaderBottomMarginCm;
				newpage.FooterTopMarginCm = FooterTopMarginCm;
				newpage.HeaderMinHeightCm = HeaderHeightCm;
				newpage.FooterMinHeightCm = FooterHeightCm;
				newpage.FirstPagenumber = FirstPagenumber;
			}

			// Add page to book
			pages.append(newpage, pf, sectionId);

			pageSettings = (System.Drawing.Printing.PageSettings) pf.Clone();
			currentPageLeftMargin = AjPaperSize.getCmFromPt(pageSettings.Margins.Left);
			// Body width in cm. Bounds are in hundredths of an inch, converted to points, minus
			// the left and right margins in points. 850 gives 612 pt, minus 72+72 gives 468 pt,
			// about 16.5 cm.
			currentPageWidth = AjPaperSize.getCmFromPt(((pageSettings.Bounds.Width * 72 / 100.0) - pageSettings.Margins.Right - pageSettings.Margins.Left));
			// firstPage is true only for the first page appended to the book, after any empty lone
			// page has been dropped.
			bool firstPage = (pages.getNumberOfPages() == 1);
			usedPageSpaceDpi = 0.0;

			insideHeader = true;
			insertInFirstPage = false;

			if (subReport == null || !subReport.useSubReportHeaderFooter)
			{
				if (String.IsNullOrEmpty(sectionId))
				{
					header(firstPage);
				}
				else
				{
					header(sectionId);
				}
			}
			else
			{
				if (String.IsNullOrEmpty(sectionId))
				{
					subReport.header(firstPage);
				}
				else
				{
					subReport.header(sectionId);
				}
			}

			// The header's measured height is stored so AddMarginAfterHeader can pad it up to the
			// reserved header size.
			newpage.HeaderCalculatedHeightCm = AjPaperSize.getCmFromDpi(usedPageSpaceDpi);

			insideHeader = false;
			AddMarginAfterHeader();
			usedPageSpaceDpi = 0.0;
			insideFooter = true;

			if (subReport == null || !subReport.useSubReportHeaderFooter)
			{
				if (String.IsNullOrEmpty(sectionId))
				{
					footer(firstPage);
				}
				else
				{
					footer(sectionId);
				}
			}
			else
			{
				if (String.IsNullOrEmpty(sectionId))
				{
					subReport.footer(firstPage);
				}
				else
				{
					subReport.footer(sectionId);
				}
			}

			newpage.FooterCalculatedHeightCm = AjPaperSize.getCmFromDpi(usedPageSpaceDpi);
			insideFooter = false;
			usedPageSpaceDpi = 0.0;
		}

		/// <summary>
		/// Generate all pages, header, body and footer.
		/// </summary>
		private void generateReportPages()
		{
			generateNewPage();
			body();
			// Objects still queued as keep-with-next at the end of the body would otherwise be
			// lost.
			finishKeepWithNextList();
			AddLeftOfPage();
			// Removes a trailing page left empty by the final padding or by page breaks at the end
			// of the body.
			RemoveEmptyPage();

			int noOfPages = pages.getNumberOfPages();
			int nextPagenumber = 1;
			int nextSection = 0;

			// Update total pages for all pages and generate page numbers
			for (int i = 0; i < pages.getNumberOfPages(); i++)
			{
				AjPage page = pages.getPrintable(i) as AjPage;

				if (page.FirstPagenumber >= 0)
				{
					// Loop through current section and update totoal page numbers.
					for (int j = nextSection; j < i; j++)
					{
						AjPage p = pages.getPrintable(j) as AjPage;
						p.noOfPages = (i - nextSection);
					}

					nextSection = i;
					nextPagenumber = page.FirstPagenumber;
					noOfPages = pages.getNumberOfPages() - i;
				}

				// setPages runs for every page. Earlier pages in a section get the total of the
				// whole book first, and it is overwritten when the next section starts.
				page.setPages(nextPagenumber, noOfPages);
				nextPagenumber++;
			}
		}

		/// <summary>
		/// Generate one page, header, body and footer.
		/// </summary>
		private void generatePage()
		{
			// No new page created, uses the existing one.
			// Print header
			insideHeader = true;
			// insertInFirstPage steers CurrentInsertionList to the first-page header and footer
			// lists; it must be cleared before the normal variant runs.
			insertInFirstPage = false;
			header(false);

			if (useDifferentHeaderFooterOnFirstPage())
			{
				((AjPage) page).UseDifferentHeaderFooterOnFirstPage = true;
				insertInFirstPage = true;
				header(true);
			}

			insideHeader = false;

			// Print footer
			insideFooter = true;
			insertInFirstPage = false;
			footer(false);

			if (useDifferentHeaderFooterOnFirstPage())
			{
				insertInFirstPage = true;
				footer(true);
			}

			insideFooter = false;

			// Print body
			body();
		}
	}

}
