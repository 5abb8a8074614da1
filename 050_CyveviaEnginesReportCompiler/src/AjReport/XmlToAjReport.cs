/*
 * Turns a compiled office document, made of a styles XML tree and a content XML tree held in
 * OpenOfficeCompiledDocuments, into the paragraphs, tables, bookmarks, tables of contents and XBRL
 * markers of an AjReport. The constructor first parses every style definition into named-template
 * lists, page masters and master pages, then copies the Standard master page's margins and paper
 * size onto the report. Callers then run body, header and footer, which each walk one XML block
 * recursively through checkChildElements and checkElement. That walk keeps its position in shared
 * fields: the current paragraph, table, row and cell, plus a stack of paragraph and span
 * templates. Nested tables save and restore these fields. Style lookups search whichever list is
 * active first, so header and footer switch to the styles document's automatic styles and switch
 * back to the content's afterwards.
 */
namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	using System;
	using XmlAttribute = System.Xml.XmlAttribute;
	using XmlElement = System.Xml.XmlElement;
	using XmlEntityReference = System.Xml.XmlEntityReference;
	using XmlNamedNodeMap = System.Xml.XmlNamedNodeMap;
	using XmlNode = System.Xml.XmlNode;
	using XmlNodeList = System.Xml.XmlNodeList;
	using XmlNodeType = System.Xml.XmlNodeType;
	using XmlText = System.Xml.XmlText;
	using XmlWhitespace = System.Xml.XmlWhitespace;
	using SupportClass = SupportClass;

    using System.Collections;
    using System.Collections.Generic;

	public class XmlToAjReport
	{
        #region Private methods

        /// <summary>
        /// Returns the first child that is an element, skipping text, whitespace and other node
        /// kinds, or null when there is none; default-style parsing reads its parent-style
        /// attribute from this child.
        /// </summary>
        private System.Xml.XmlElement FirstChildElement(System.Xml.XmlElement e)
        {
            for (int i = 0; i < e.ChildNodes.Count; i++)
            {
                if (e.ChildNodes[i] is System.Xml.XmlElement)
                {
                    return (XmlElement)e.ChildNodes[i];
                }
            }
            return null;
        }

        #endregion

        #region Properties

		/// <summary>
		/// Write-only; when set before body, header or footer run, as-char images are created from
		/// this owner and the image name instead of from the compiled document's file URL.
		/// </summary>
		virtual public ResourceOwnerInterface ResourceOwner
		{
			set
			{
				this.resourceOwner = value;
			}
		}

		/// <summary>
		/// Backs the first lookup in findFormatStyle; it is whichever list activateStyleList set
		/// last.
		/// </summary>
		private ArrayList ActiveStyleList
		{
			get
			{
				return activeStyleList;
			}
		}

		/// <summary>
		/// Searches the style stack from the top down and returns the innermost paragraph template,
		/// so text inside nested spans still gets its enclosing paragraph's style; with no
		/// paragraph on the stack it falls back to the default paragraph style. For stack [ParaA,
		/// SpanB] it returns ParaA.
		/// </summary>
		private AjFontTemplate ParagraphTemplate
		{
			get
			{
				for (int i = paragraphStyleStack.Count - 1; i >= 0; i--)
				{
					AjFontTemplate ft = (AjFontTemplate) paragraphStyleStack[i];
					if (ft is AjParagraphTemplate)
					{
						return ft;
					}
				}
				return defaultParagraphTemplate;
			}
			
		}

		/// <summary>
		/// Gives the character-level template that is passed alongside ParagraphTemplate: null for
		/// an empty stack or when the top entry is a paragraph, the top span itself when it sits
		/// directly on a paragraph, and otherwise a merge of every non-paragraph entry from bottom
		/// to top.
		/// </summary>
		private AjFontTemplate ConcatLinkedTemplate
		{
			get
			{
				//OpenOffice has flattened stacks
				int i = paragraphStyleStack.Count - 1;
				if (i >= 0)
				{
					if (paragraphStyleStack[i] is AjParagraphTemplate)
					{
						return null;
					}
					else if (i >= 1 && paragraphStyleStack[i - 1] is AjParagraphTemplate)
					{
						return (AjFontTemplate) paragraphStyleStack[i];
					}
					else
					{
						// Example: stack [ParaA, SpanB, SpanC] reaches this branch because SpanB
						// is not a paragraph; the result is a clone of SpanB with SpanC's
						// attributes concatenated onto it. Cloning the first entry makes the merge
						// start from a copy instead of the template held in the style lists.
						i = 0;
						AjFontTemplate ret = null;
						for (; i < paragraphStyleStack.Count; ++i)
						{
							if (!(paragraphStyleStack[i] is AjParagraphTemplate))
							{
								ret = ret == null?(AjFontTemplate) ((AjFontTemplate) paragraphStyleStack[i]).Clone():ret.concatAttributes((AjFontTemplate) paragraphStyleStack[i]);
							}
						}
						return ret;
					}
				}
				return null;
			}
			
		}
        #endregion

        #region Constructors

		/// <summary>
		/// Both arguments are kept for the later body, header and footer walks. The compiled
		/// documents must carry both the styles and the content trees, because style parsing reads
		/// from both here.
		/// </summary>
		public XmlToAjReport(AjReport report, OpenOfficeCompiledDocuments compiledDocs)
		{
			this.report = report;
			this.openOfficeCompiledDocs = compiledDocs;
			paragraphStyleStack = new ArrayList();
			styleList = null;
			activeStyleList = null;
			automaticStyleListStyles = null;
			automaticStyleListContent = null;
			resourceOwner = null;
			
			// generateStyleList must run before the master-page lookup, because masterPageStyles
			// is only filled there.
			generateStyleList();
			// Only the master page named exactly Standard sets the report-wide margins, header and
			// footer spacing, first page number and paper size; without it or its page format, the
			// report's values are left untouched.
			PageContent pc = FindMasterPageWithName("Standard");
			if (pc != null)
			{
				PageFormatTemplate pft = pc.PageFormatTemplate;
				if (pft != null)
				{
					// using values from OOo file for portrait orientation
					report.MarginLeftCm = pft.PageLeftMarginCm;
					report.MarginTopCm = pft.PageTopMarginCm;
					report.MarginRightCm = pft.PageRightMarginCm;
					report.MarginBottomCm = pft.PageBottomMarginCm;
					report.HeaderBottomMarginCm = pft.HeaderMarginBottomCm;
					report.HeaderHeightCm = pft.HeaderMinHeightCm;
					report.FooterHeightCm = pft.FooterMinHeightCm;
					report.FooterTopMarginCm = pft.FooterMarginTopCm;
                    report.FirstPagenumber = pft.FirstPagenumber;
					report.PaperSize.setPaperSize(pft.PageWidthCm, pft.PageHeightCm);
				}
			}
		}

        #endregion

		/// <summary>
		/// Linear search that returns the first master page whose name matches exactly, or null.
		/// Callers that read PageFormatTemplate from the result directly, for paragraph and table
		/// styles with a master-page name, need that master page to exist.
		/// </summary>
		private PageContent FindMasterPageWithName(string name)
		{
            IEnumerator tableStyleIter = masterPageStyles.GetEnumerator();
            while (tableStyleIter.MoveNext())
            {
                PageContent pc = (PageContent)tableStyleIter.Current;
                if (pc.Name.Equals(name))
                {
                    return pc;
                }
            }
            return null;
		}
		
		/// <summary>
		/// Resolves the header block for a section: the named master page's header if that master
		/// page exists, otherwise the Standard master page's header. The result can still be null
		/// when the chosen master page has no header element.
		/// </summary>
		private System.Xml.XmlElement getHeaderElement(string sectionId)
		{
			if (this.openOfficeCompiledDocs == null || this.openOfficeCompiledDocs.Styles == null)
			{
				return null;
			}

			PageContent currentPageContent = FindMasterPageWithName(sectionId);
			if (currentPageContent != null)
			{
				return currentPageContent.Header;
			}
			currentPageContent = FindMasterPageWithName("Standard");
			if (currentPageContent == null)
			{
				return null;
			}
			return currentPageContent.Header;
		}
		
		/// <summary>
		/// Uses the same fallback as getHeaderElement but returns the footer element; for example,
		/// an unknown section name yields the Standard page's footer.
		/// </summary>
		private System.Xml.XmlElement getFooterElement(string sectionId)
		{
			if (this.openOfficeCompiledDocs == null || this.openOfficeCompiledDocs.Styles == null)
			{
				return null;
			}
			PageContent currentPageContent = FindMasterPageWithName(sectionId);
			if (currentPageContent != null)
			{
				return currentPageContent.Footer;
			}
			currentPageContent = FindMasterPageWithName("Standard");
			if (currentPageContent == null)
			{
				return null;
			}
			return currentPageContent.Footer;
		}
		
		/// <summary>
		/// When a header or footer block ends with a table, appends a paragraph holding a single
		/// space in the Normal style, so the block's last insertion is a paragraph. Nothing is
		/// added when the insertion list is empty, when its last item is not a table, or when no
		/// Normal style exists.
		/// </summary>
		private void  AddEmptyParagraphIfNeeded()
		{
			if (report.CurrentInsertionList.Count > 0 && report.CurrentInsertionList[report.CurrentInsertionList.Count - 1] is AjTable)
			{
                AjParagraphTemplate paragraphTemplate = (AjParagraphTemplate) findFormatStyle("Normal");
                if(paragraphTemplate != null)
                {
                    AjParagraph paragraph = new AjParagraph(report, paragraphTemplate);
				    paragraph.addText(" ");
				    this.report.addParagraph(paragraph);
                }
			}
		}
		
		/// <summary>
		/// Renders the Standard master page's header. The styles document's automatic styles are
		/// activated first, because the header XML comes from that document's master styles and
		/// names its styles. Afterwards the content document's list is restored, so body parsing
		/// resolves its own automatic styles.
		/// </summary>
		public virtual void  header(bool firstPage)
		{
			System.Xml.XmlElement block = getHeaderElement("Standard");
			if (block != null)
			{
				activateStyleList(this.automaticStyleListStyles);
				generateReportFromXmlDoomTree(block);
				AddEmptyParagraphIfNeeded();
				activateStyleList(this.automaticStyleListContent);
			}
		}
		
		/// <summary>
		/// Section variant: uses the header of the master page named sectionId, or the Standard
		/// header when no such master page exists, with the same switching of style lists.
		/// </summary>
		public virtual void  header(string sectionId)
		{
			System.Xml.XmlElement block = getHeaderElement(sectionId);
			if (block != null)
			{
				activateStyleList(this.automaticStyleListStyles);
				generateReportFromXmlDoomTree(block);
				AddEmptyParagraphIfNeeded();
				activateStyleList(this.automaticStyleListContent);
			}
		}
		
		/// <summary>
		/// Footer counterpart of header(bool): it renders the Standard master page's footer while
		/// the styles document's automatic styles are active.
		/// </summary>
		public virtual void  footer(bool firstPage)
		{
			System.Xml.XmlElement block = getFooterElement("Standard");
			if (block != null)
			{
				activateStyleList(this.automaticStyleListStyles);
				generateReportFromXmlDoomTree(block);
				AddEmptyParagraphIfNeeded();
				activateStyleList(this.automaticStyleListContent);
			}
		}
		
		/// <summary>
		/// Renders the footer for sectionId through the fallback in getFooterElement, then restores
		/// the content document's style list.
		/// </summary>
		public virtual void  footer(string sectionId)
		{
			System.Xml.XmlElement block = getFooterElement(sectionId);
			if (block != null)
			{
				activateStyleList(this.automaticStyleListStyles);
				generateReportFromXmlDoomTree(block);
				AddEmptyParagraphIfNeeded();
				activateStyleList(this.automaticStyleListContent);
			}
		}
		
		/// <summary>
		/// Walks the single office:body element of the content document. Nothing happens unless the
		/// content and styles trees are both present. If the content has zero or several body
		/// elements, FindElement yields null and the walk does nothing.
		/// </summary>
		public virtual void  body()
		{
			if (openOfficeCompiledDocs != null && openOfficeCompiledDocs.Content != null && openOfficeCompiledDocs.Styles != null)
			{
				System.Xml.XmlElement block = FindElement(openOfficeCompiledDocs.Content, officeNamespaceURI, "body");
				activateStyleList(this.automaticStyleListContent);
				generateReportFromXmlDoomTree(block);
			}
		}

            /// <summary>
            /// Searches all descendants of the document element by local name and namespace. It
            /// returns the match only when exactly one exists; zero matches or several matches give
            /// null.
            /// </summary>
            private System.Xml.XmlElement FindElement(System.Xml.XmlDocument document, string namespaceURI, string elementString)
            {
                System.Xml.XmlNodeList nodeList = document.DocumentElement.GetElementsByTagName(elementString, namespaceURI);
                if (nodeList.Count == 1)
                {
                    return (System.Xml.XmlElement)nodeList.Item(0);
                }
                return null; 
            }
		
		/// <summary>
		/// Walks one block, then flushes bookmarks that were cached because no paragraph was open.
		/// Cached start bookmarks (kind 0) go to the paragraph if one is still open, otherwise
		/// straight onto the report; cached end bookmarks are dropped. Clearing the cache and the
		/// open-start set afterwards keeps a start in one block from pairing with an end in
		/// another.
		/// </summary>
		private void  generateReportFromXmlDoomTree(System.Xml.XmlElement block)
		{
			if (block != null && report != null)
			{
				checkChildElements(block);
				for (int i = 0; i < bookmarkCache.Count; i++)
				{
					if (((AjBookmark) bookmarkCache[i]).Kind == 0)
					{
						if (p != null)
						{
							p.addBookmark((AjBookmark) bookmarkCache[i]);
						}
						else
						{
							report.addBookmark((AjBookmark) bookmarkCache[i]);
						}
					}
				}
                
                bookmarkCache.Clear();
                startBookmarkIds.Clear();
			}
		}
		
		/// <summary>
		/// Converts a length with a unit suffix to centimetres. Suffixes are tested in the order
		/// cm, mm, inch, pt, and the number before the suffix is parsed with the AjNumberFormatInfo
		/// number format. So '2.5cm' gives 2.5, and '10mm' passes 10 to getCmFromMm. Null, an empty
		/// string (what GetAttribute returns for a missing attribute), a unitless value or any
		/// other unit gives 0.0.
		/// </summary>
		private double getCm(string s)
		{
			if (s == null)
			{
				return 0.0;
			}
			else if (s.EndsWith("cm"))
			{
				return System.Double.Parse(s.Substring(0, (s.Length - 2) - (0)), AjNumberFormatInfo.INSTANCE.NumberFormatInfo);
			}
			else if (s.EndsWith("mm"))
			{
				return AjPaperSize.getCmFromMm(System.Double.Parse(s.Substring(0, (s.Length - 2) - (0)), AjNumberFormatInfo.INSTANCE.NumberFormatInfo));
			}
			else if (s.EndsWith("inch"))
			{
				return AjPaperSize.getCmFromInch(System.Double.Parse(s.Substring(0, (s.Length - 4) - (0)), AjNumberFormatInfo.INSTANCE.NumberFormatInfo));
			}
			else if (s.EndsWith("pt"))
			{
				return AjPaperSize.getCmFromPt(System.Double.Parse(s.Substring(0, (s.Length - 2) - (0)), AjNumberFormatInfo.INSTANCE.NumberFormatInfo));
			}
			return 0.0;
		}
		
		/// <summary>
		/// <p> Convert internal size presentation to pt.</p>
		/// </summary>
		/// <param name="s"> string size presentation (10pt, 1cm, 2in, 10mm)
		/// </param>
		/// <returns> size presentation in pt
		/// </returns>
		internal static double getPt(string s)
		{
			// Uses the same suffix order and parsing as getCm but returns points; a 'pt' value is
			// returned as parsed, so '12pt' gives 12.0, and an unrecognised suffix gives 0.0.
			if (s == null)
			{
				return 0.0;
			}
			else if (s.EndsWith("cm"))
			{
				return AjPaperSize.getPtFromCm(System.Double.Parse(s.Substring(0, (s.Length - 2) - (0)), AjNumberFormatInfo.INSTANCE.NumberFormatInfo));
			}
			else if (s.EndsWith("mm"))
			{
				return AjPaperSize.getPtFromMm(System.Double.Parse(s.Substring(0, (s.Length - 2) - (0)), AjNumberFormatInfo.INSTANCE.NumberFormatInfo));
			}
			else if (s.EndsWith("inch"))
			{
				return AjPaperSize.getPtFromInch(System.Double.Parse(s.Substring(0, (s.Length - 4) - (0)), AjNumberFormatInfo.INSTANCE.NumberFormatInfo));
			}
			else if (s.EndsWith("pt"))
			{
				return System.Double.Parse(s.Substring(0, (s.Length - 2) - (0)), AjNumberFormatInfo.INSTANCE.NumberFormatInfo);
			}
			return 0.0;
		}
		
		/// <summary>
		/// Processes every child node in document order through checkElement. The recursion between
		/// these two methods is the whole document walk, and state such as the current paragraph
		/// travels in fields rather than parameters.
		/// </summary>
		private void  checkChildElements(System.Xml.XmlElement e)
		{
			XmlNodeList nl = e.ChildNodes;
			for (int i = 0; i < nl.Count; i++)
			{
				checkElement(nl.Item(i));
			}
		}
		
		/// <summary>
		/// Dispatches one node by its type and, for elements, by local name only; apart from
		/// tab-stop, the namespace is not checked. An element name with no branch is skipped
		/// together with its children, so its text never reaches the report.
		/// </summary>
		private void  checkElement(System.Xml.XmlNode node)
		{
			// Text and whitespace reach the current paragraph only while a paragraph or span
			// template is on the stack; see generateTextInCurrentObject.
			if (node is System.Xml.XmlText)
			{
				generateTextInCurrentObject(((System.Xml.XmlText) node).Data);
			}
			else if (node is System.Xml.XmlWhitespace)
			{
				generateTextInCurrentObject(((System.Xml.XmlWhitespace) node).Data);
			}
			else if (node is System.Xml.XmlEntityReference)
			{
				checkEntity((System.Xml.XmlEntityReference) node);
			}
			else if (node is System.Xml.XmlElement)
			{
				System.Xml.XmlElement current = (System.Xml.XmlElement) node;
				if (current.LocalName.Equals("p"))
				{
					getInfoFromParagraphAttributes(current);
				}
				else if (current.LocalName.Equals("tab-stop") && current.NamespaceURI != null && current.NamespaceURI.Equals(textNamespaceURI))
				{
					// Tabs and line breaks outside an open paragraph are dropped.
					if (p != null)
					{
						p.addTab();
					}
				}
				else if (current.LocalName.Equals("line-break"))
				{
					if (p != null)
					{
						p.addNewLine();
					}
				}
				else if (current.LocalName.Equals("table"))
				{
					// The table's style name must resolve to a TableTemplate in the active or
					// static lists, because the cast and the field reads below depend on it.
					TableTemplate tt = (TableTemplate) findFormatStyle(current.GetAttribute("style-name", tableNamespaceURI));
					//make sure page is already changed
					if (tt.masterPageStyle != null && !tt.masterPageStyle.Equals(""))
					{
						// The section is started before the table's rows are parsed, so the table
						// belongs to the new section; the named master page must exist.
						PageFormatTemplate pft = FindMasterPageWithName(tt.masterPageStyle).PageFormatTemplate;
						report.addDocumentSection(tt.masterPageStyle, pft);
					}
					// Saves the enclosing table state, because a cell can contain another table.
					// The inner table starts with no header rows and outside any header section,
					// and the outer values are put back after it is finished.
					AjTable outerTable = table;
					AjRowData outerRowData = rowData;
					AjCellData outerCellData = cellData;
					int outerHeaderRowCount = tableHeaderRowCount;
					bool outerInTableHeader = inTableHeader;
					inTableHeader = false;
					tableHeaderRowCount = 0;
					table = new AjTable();
					table.HardPageBreakBeforeObject = tt.breakBefore;
					table.setKeepWithNext(tt.keepWithNext);
					table.BreakBetweenRows = tt.breakBetweenRows;
					table.LeftMargin = tt.leftMargin;
					table.MasterPageStyle = tt.masterPageStyle;
					table.setTotalWidth(tt.width);
					checkChildElements(current);
					// After a table that switches master page, an empty Normal paragraph is added
					// to the report itself, not to a cell.
					if (tt.masterPageStyle != null && !tt.masterPageStyle.Equals(""))
					{
						AjParagraphTemplate pt = (AjParagraphTemplate) findFormatStyle("Normal");
						if (pt != null)
						{
							report.addParagraph(new AjParagraph(report, pt));
						}
					}
					table.SplitTableOnHardPagebreak(report);
					// Restored so that later elements never add to a finished table.
					table = outerTable;
					rowData = outerRowData;
					cellData = outerCellData;
					tableHeaderRowCount = outerHeaderRowCount;
					inTableHeader = outerInTableHeader;
				}
				else if (current.LocalName.Equals("page-number"))
				{
					// Page-number and page-count elements need an open paragraph. They pass the
					// codes %P and %T, styled like the surrounding text.
					p.addPageNo("%P", ParagraphTemplate, ConcatLinkedTemplate);
				}
				else if (current.LocalName.Equals("page-count"))
				{
					p.addPageNo("%T", ParagraphTemplate, ConcatLinkedTemplate);
				}
				else if (current.LocalName.Equals("span"))
				{
					getInfoFromSpanAttributes(current);
				}
				else if (current.LocalName.Equals("image"))
				{
					// Only images anchored as-char produce output; page, char, frame and paragraph
					// anchors, and any other value, leave the image out. Width and height are read
					// from the svg attributes in centimetres, and each is 0.0 when absent.
					string test = current.GetAttribute("anchor-type", textNamespaceURI);
					double width = getCm(current.GetAttribute("width", svgNamespaceURI));
					double height = getCm(current.GetAttribute("height", svgNamespaceURI));
					if (test != null)
					{
						string ref_Renamed = current.GetAttribute("href", xlinkNamespaceURI);
						// A leading '#' is stripped, so '#img1' becomes 'img1' before the image is
						// created.
						if (ref_Renamed != null && ref_Renamed.Substring(0, (1) - (0)).Equals("#"))
						{
							ref_Renamed = ref_Renamed.Substring(1);
						}
						if (test.Equals("as-char"))
						{
							AjImageChar ic;
							// With a resource owner set, the image is built from the name and that
							// owner; otherwise the compiled document's file URL is passed together
							// with the name.
							if (resourceOwner != null)
							{
								p.addImageChar(ic = new AjImageChar(ref_Renamed, resourceOwner));
							}
							else
							{
								p.addImageChar(ic = new AjImageChar(this.openOfficeCompiledDocs.FileUrl, ref_Renamed));
							}
							ic.goalWidthCM = width;
							ic.goalHeightCM = height;
						}
						else if (test.Equals("page"))
						{
						}
						else if (test.Equals("char"))
						{
						}
						else if (test.Equals("frame"))
						{
						}
						else if (test.Equals("paragraph"))
						{
						}
					}
				}
				else if (current.LocalName.Equals("table-column-group"))
				{
					// Column groups only wrap columns, so their children are processed in place.
					checkChildElements(current);
				}
				else if (current.LocalName.Equals("table-header-columns"))
				{
					// Header columns open their own row definition, and each such element raises
					// the header count by one after its columns are read.
					inTableHeader = true;
					table.addRowDefinition();
					
					checkChildElements(current);
					tableHeaderRowCount++;
					inTableHeader = false;
				}
				else if (current.LocalName.Equals("table-columns"))
				{
					// Each table-columns element starts a new row definition that the following
					// table-column elements fill.
					table.addRowDefinition();
					checkChildElements(current);
				}
				else if (current.LocalName.Equals("table-column"))
				{
					// The repeat count sets how many identical column definitions are added; for
					// example, number-columns-repeated='3' with a 2.5 cm column style adds three
					// 2.5 cm columns. A row definition is created on demand for columns that are
					// not wrapped in table-columns. The column style must exist as a
					// TableColumnTemplate.
					System.String tmp = current.GetAttribute("number-columns-repeated", tableNamespaceURI);
					int counter = (object) tmp == (object) ""?1:System.Int32.Parse(tmp);
					TableColumnTemplate tct = (TableColumnTemplate) findFormatStyle(current.GetAttribute("style-name", tableNamespaceURI));
					if (table.RowColumnsDefinition.Count == 0)
					{
						table.addRowDefinition();
					}
					for (int i = 1; i <= counter; i++)
					{
						table.addColumnDefinition(new AjCellDefinition(tct.width, tct.adjustWidthState));
					}
					checkChildElements(current);
				}
				else if (current.LocalName.Equals("table-row-group"))
				{
					checkChildElements(current);
				}
				else if (current.LocalName.Equals("table-header-rows"))
				{
					// Rows read while this flag is set become header rows of the table.
					inTableHeader = true;
					
					checkChildElements(current);
					
					inTableHeader = false;
				}
				else if (current.LocalName.Equals("table-rows"))
				{
					checkChildElements(current);
				}
				else if (current.LocalName.Equals("table-row"))
				{
                    // The row-kind value is 0 for header rows. Body rows get 1 when the table has
                    // counted header columns and 0 otherwise; for example, after one
                    // table-header-columns element tableHeaderRowCount is 1, so body rows get 1.
                    rowData = new AjRowData(this.inTableHeader? 0 : (tableHeaderRowCount > 0? 1 : 0));
					
					// The page-break flag comes from the unprefixed pb attribute and is set only
					// for the exact value 'on'.
					rowData.PageBreak = current.HasAttribute("pb") && current.GetAttribute("pb").Equals("on");
					
					
					// Children are read before the row is stored, so all its cells are collected
					// first; the row must sit inside a table.
					checkChildElements(current);
					
					if (inTableHeader)
					{
						table.addHeaderRowData(this.rowData);
					}
					else
					{
						table.addBodyRowData(this.rowData);
					}
					
					rowData = null;
				}
				else if (current.LocalName.Equals("covered-table-cell"))
				{
					// Covered cells are appended to the current row as their own entries, built
					// with true and without a cell format; they need an enclosing table-row.
					cellData = new AjCellData(true);
					
					
					checkChildElements(current);
					
					rowData.addCellData(cellData);
					cellData = null;
				}
				else if (current.LocalName.Equals("table-cell"))
				{
					// The span count goes into the new cell; for example,
					// number-columns-spanned='2' builds a cell spanning two columns.
					System.String tmp = current.GetAttribute("number-columns-spanned", tableNamespaceURI);
					int counter = (!((object) tmp == (object) ""))?System.Int32.Parse(tmp):1;
					
					cellData = new AjCellData(counter);
					
					// Children are processed while cellData is set, so their paragraphs are added
					// to this cell instead of the report.
					checkChildElements(current);
					
					string ref_Renamed = current.GetAttribute("style-name", tableNamespaceURI);
					TableCellTemplate tct = (TableCellTemplate) findFormatStyle(ref_Renamed);
					// The cell template uses -1.0 on each side to mean no border or no padding. A
					// leftBorderPt of -1.0 switches the left line off, while 0.5 turns it on at
					// 0.5 pt. The value is passed to the width and padding setters in both cases.
					AjCellFormat cellFormat = new AjCellFormat();
					cellFormat.VerticalJustify = tct.verticalJustify;
					cellFormat.setLineOn(AjCellFormat.LEFT_LINE, tct.leftBorderPt != -1.0);
					cellFormat.setLineWidthPt(AjCellFormat.LEFT_LINE, tct.leftBorderPt);
					cellFormat.setPadOn(AjCellFormat.LEFT_LINE, tct.leftPadPt != -1.0);
					cellFormat.setPadPt(AjCellFormat.LEFT_LINE, tct.leftPadPt);
					cellFormat.setLineOn(AjCellFormat.TOP_LINE, tct.topBorderPt != -1.0);
					cellFormat.setLineWidthPt(AjCellFormat.TOP_LINE, tct.topBorderPt);
					cellFormat.setPadOn(AjCellFormat.TOP_LINE, tct.topPadPt != -1.0);
					cellFormat.setPadPt(AjCellFormat.TOP_LINE, tct.topPadPt);
					cellFormat.setLineOn(AjCellFormat.RIGHT_LINE, tct.rightBorderPt != -1.0);
					cellFormat.setLineWidthPt(AjCellFormat.RIGHT_LINE, tct.rightBorderPt);
					cellFormat.setPadOn(AjCellFormat.RIGHT_LINE, tct.rightPadPt != -1.0);
					cellFormat.setPadPt(AjCellFormat.RIGHT_LINE, tct.rightPadPt);
					cellFormat.setLineOn(AjCellFormat.BOTTOM_LINE, tct.bottomBorderPt != -1.0);
					cellFormat.setLineWidthPt(AjCellFormat.BOTTOM_LINE, tct.bottomBorderPt);
					cellFormat.setPadOn(AjCellFormat.BOTTOM_LINE, tct.bottomPadPt != -1.0);
					cellFormat.setPadPt(AjCellFormat.BOTTOM_LINE, tct.bottomPadPt);
					
					cellData.CellFormat = cellFormat;
					
					rowData.addCellData(cellData);
					
					cellData = null;
				}
            else if (current.LocalName.Equals("changed-bookmark-section"))
            {
                // The mapping exists only while this section's children are walked, so bookmark
                // renaming applies just inside it.
                this.changedBookmarksIds = new Dictionary<string, string>();
                this.checkChildElements(current);
                this.changedBookmarksIds = null;
            }
            else if (current.LocalName.Equals("changed-bookmark-list"))
            {
                // This element must appear inside a changed-bookmark-section, because the
                // dictionary is null elsewhere. Each child needs from and to attributes, and a
                // repeated from value makes Dictionary.Add throw.
                foreach (System.Xml.XmlNode bookmarkNode in current.ChildNodes)
                {
                    changedBookmarksIds.Add(bookmarkNode.Attributes["from"].Value, bookmarkNode.Attributes["to"].Value);
                }

            }
            else if (current.LocalName.Equals("bookmark-start"))
            {
                // The name first passes through any active renaming. A start outside a paragraph
                // is cached until the next paragraph or the end of the block. In both cases it is
                // recorded as open, so its matching end is accepted.
                string bookmarkId = current.GetAttribute("name", textNamespaceURI);
                CheckForChangedBookmarkId(ref bookmarkId);
                if (p != null)
                {
                    p.addBookmark(new AjBookmark(bookmarkId, 0));
                }
                else
                {
                    this.bookmarkCache.Add(new AjBookmark(bookmarkId, 0));
                }
                this.startBookmarkIds[bookmarkId] = bookmarkId;
            }
            else if (current.LocalName.Equals("bookmark-end"))
            {
                // An end is kept only when its start, under the same renamed name, was seen in
                // this block and is still open; Hashtable returns null for unknown keys, so an
                // unmatched end is ignored. Removing the start means a second end with the same
                // name is ignored too.
                string endBookmarkId = current.GetAttribute("name", textNamespaceURI);
                CheckForChangedBookmarkId(ref endBookmarkId);
                if (this.startBookmarkIds[endBookmarkId] != null)
                {
                    this.startBookmarkIds.Remove(endBookmarkId);
                    if (p != null)
                    {
                        p.addBookmark(new AjBookmark(endBookmarkId, 1));
                    }
                    else
                    {
                        this.bookmarkCache.Add(new AjBookmark(endBookmarkId, 1));
                    }
                }
            }
				else if (current.LocalName.Equals("table-of-content"))
				{
					// The children fill the new table of contents: levels, entry styles, tab and
					// page-number options, and source styles. When the report's outputer splits
					// before output, entries are first collected from the whole office body. In
					// either case the table is then handed to the report, with findFormatStyle as
					// its style callback.
					toc = new AjTableOfContent();
					checkChildElements(current);
					if (report.outputer.splitReportBeforeOutput())
					{
						XmlNodeList nodeList = current.OwnerDocument.DocumentElement.GetElementsByTagName("body", officeNamespaceURI);
						if (nodeList != null && nodeList.Count == 1)
						{
							toc.makeTableOfContent(nodeList[0], new FindFormatStyleCallBack(findFormatStyle));
						}
					}
					report.addTableOfContent(toc, new FindFormatStyleCallBack(findFormatStyle));
				}
				else if (current.LocalName.Equals("table-of-content-source"))
				{
					// showPageNumbers is reset here and set again only if an
					// index-entry-page-number element follows among the children. Source styles
					// are used when either use-source-styles or use-index-source-styles is 'true'.
					// The outline level must be an integer.
					toc.levels = System.Int32.Parse(current.GetAttribute("outline-level", textNamespaceURI));
					toc.showPageNumbers = false;
					toc.useSourceStyles = current.GetAttribute("use-source-styles", textNamespaceURI).Equals("true") || current.GetAttribute("use-index-source-styles", textNamespaceURI).Equals("true");
					toc.useIndexMarks = current.GetAttribute("use-index-marks", textNamespaceURI).Equals("true");
					checkChildElements(current);
				}
				else if (current.LocalName.Equals("table-of-content-entry-template"))
				{
					// Entry styles are looked up only among the static styles, with Normal as the
					// fallback. For example, a missing 'Contents 1' style uses the Normal template
					// but is still registered under the name 'Contents 1'. When neither style
					// exists, no format is added for that level.
					string styleName = current.GetAttribute("style-name", textNamespaceURI);
					if(styleName.Length == 0)
					{
						styleName = "Normal";
					}
					AjBaseTemplate baseTemplate = findFormatStyleInList(styleList, styleName);
					if(baseTemplate == null)
					{
						baseTemplate = findFormatStyleInList(styleList, "Normal");
					}
					if(baseTemplate != null)
					{
						int level = System.Int32.Parse(current.GetAttribute("outline-level", textNamespaceURI));
						toc.addFormatStyle(level, styleName, baseTemplate);
					}
					checkChildElements(current);
				}
				else if (current.LocalName.Equals("index-entry-tab-stop"))
				{
					// Page numbers are right-aligned only for a right tab, and a leader is shown
					// only for the '.' character.
					toc.rightAlignPageNumbers = current.GetAttribute("type", styleNamespaceURI).Equals("right");
					toc.showTabLeader = current.GetAttribute("leader-char", styleNamespaceURI).Equals(".");
				}
				else if (current.LocalName.Equals("index-entry-page-number"))
				{
					toc.showPageNumbers = true;
				}
				else if (current.LocalName.Equals("index-source-styles"))
				{
					checkChildElements(current);
				}
				else if (current.LocalName.Equals("index-source-style"))
				{
					// The level comes from the enclosing index-source-styles element, so each
					// source style is registered under that element's outline level.
					XmlElement parentElement = (System.Xml.XmlElement) current.ParentNode;
					toc.addBuildStyle(System.Int32.Parse(parentElement.GetAttribute("outline-level", textNamespaceURI)), current.GetAttribute("style-name", textNamespaceURI));
				}
				else if (current.LocalName.Equals("toc-mark"))
				{
					// Needs an open paragraph; the mark's text and integer outline level are added
					// to it as an index field.
					p.addTOCIndexField(current.GetAttribute("string-value", textNamespaceURI), System.Int32.Parse(current.GetAttribute("outline-level", textNamespaceURI)));
				}
				else if (current.LocalName.Equals("xbrl-field") && current.HasAttribute("attr"))
				{
					// Fields are added only inside an open paragraph with a template on the stack.
					// The num and cont flags are true whenever those attributes exist, whatever
					// their values, and the element's full inner text is passed as content.
					if (paragraphStyleStack != null && paragraphStyleStack.Count != 0)
					{
						if (p != null)
						{
                            p.addXbrlField(current.GetAttribute("attr"), current.HasAttribute("num"), current.HasAttribute("cont"), current.InnerText, ParagraphTemplate, ConcatLinkedTemplate);
						}
					}
				}
				else if (current.LocalName.Equals("xbrl-sec"))
				{
					// The section opens on the innermost container (the open paragraph, else the
					// current cell, else the report). Then the first descendant named content is
					// walked, and a second call with empty values and the returned section closes
					// it. The element must contain a content element; GetElementsByTagName also
					// searches deeper levels and takes the first match in document order.
					System.Xml.XmlNode defList = current.GetElementsByTagName(ReportCompiler.XBRL_DEF_LIST).Item(0);
					string attr = current.GetAttribute("attr");
					string aVal = current.GetAttribute("value");
					bool cActive = current.HasAttribute("cont");
					System.Xml.XmlElement contentCurrent = current.GetElementsByTagName("content").Item(0) as System.Xml.XmlElement;
					
					if (p != null)
					{
						AjXbrlSection xbrlSection = this.p.addXbrlSection(attr, aVal, cActive, null);
						this.checkChildElements(contentCurrent);
						this.p.addXbrlSection("", "", false, xbrlSection);
					}
					else if (this.cellData != null)
					{
						AjXbrlSection xbrlSection = this.cellData.addXbrlSection(attr, aVal, cActive, null);
						this.checkChildElements(contentCurrent);
						this.cellData.addXbrlSection("", "", false, xbrlSection);
					}
					else
					{
						AjXbrlSection xbrlSection = this.report.addXbrlSection(attr, aVal, cActive, null);
						this.checkChildElements(contentCurrent);
						this.report.addXbrlSection("", "", false, xbrlSection);
					}
				}
				else if (current.LocalName.Equals("xbrl-tuple"))
				{
					// Follows the same open, walk and close pattern as xbrl-sec, reading only the
					// scopeData attribute; the closing call passes an empty scope and the opened
					// tuple.
					System.Xml.XmlNode defList = current.GetElementsByTagName(ReportCompiler.XBRL_TUPLE_LIST).Item(0);
					System.Xml.XmlElement contentCurrent = current.GetElementsByTagName("content").Item(0) as System.Xml.XmlElement;
					string scopeData = current.GetAttribute("scopeData");
					
					if (p != null)
					{
						AjXbrlTuple xbrlTuple = this.p.addXbrlTuple(scopeData, null);
						this.checkChildElements(contentCurrent);
						this.p.addXbrlTuple("", xbrlTuple);
					}
					else if (this.cellData != null)
					{
						AjXbrlTuple xbrlTuple = this.cellData.addXbrlTuple(scopeData, null);
						this.checkChildElements(contentCurrent);
						this.cellData.addXbrlTuple("", xbrlTuple);
					}
					else
					{
						AjXbrlTuple xbrlTuple = this.report.addXbrlTuple(scopeData, null);
						this.checkChildElements(contentCurrent);
						this.report.addXbrlTuple("", xbrlTuple);
					}
				}
			}
		}

        /// <summary>
        /// Rewrites a bookmark name through the active mapping. If the name has an underscore, only
        /// the part after the first underscore is looked up and replaced, and the prefix stays:
        /// 'sec_A1' with mapping A1→B7 becomes 'sec_B7'. Without an underscore, the whole name is
        /// looked up. Unmapped names, and all names outside a mapping section, stay unchanged.
        /// </summary>
        private void CheckForChangedBookmarkId(ref string bookmarkId)
        {
            if (changedBookmarksIds != null)
            {
                string id;
                int postfixPos = bookmarkId.IndexOf('_');
                if (postfixPos != -1)
                {
                    if (changedBookmarksIds.TryGetValue(bookmarkId.Substring(postfixPos + 1), out id))
                    {
                        bookmarkId = bookmarkId.Substring(0, postfixPos + 1) + id;
                    }
                }
                else if (changedBookmarksIds.TryGetValue(bookmarkId, out id))
                {
                    bookmarkId = id;
                }
            }
        }

        /// <summary>
        /// Holds bookmark markers seen while no paragraph is open. The starts move into the next
        /// paragraph, and the cache is then emptied.
        /// </summary>
        internal ArrayList bookmarkCache = new ArrayList();
        /// <summary>
        /// Names of bookmarks that were started but not yet ended in the current block, each stored
        /// with the name as both key and value.
        /// </summary>
        internal Hashtable startBookmarkIds = new Hashtable();
        /// <summary>
        /// Maps old bookmark names to new ones; it is non-null only while a
        /// changed-bookmark-section is being walked.
        /// </summary>
        internal Dictionary<string, string> changedBookmarksIds;

		/// <summary>
		/// Copies the character properties of a style's properties child onto ft, one attribute at
		/// a time. Unlisted attributes, and font-pitch, color and text-background-color, leave ft
		/// unchanged. The second argument to setAttributes is 1 for bold, 2 for italic, 4 for
		/// underline, 8 for subscript, 16 for superscript and 32 for strike-through.
		/// </summary>
		private void  generateTextStyles(System.Xml.XmlElement e, AjFontTemplate ft)
		{
			System.Xml.XmlNodeList nl = e.ChildNodes;
			for (int i = 0; i < nl.Count; i++)
			{
				if (nl.Item(i) is System.Xml.XmlElement)
				{
					System.Xml.XmlElement current = (System.Xml.XmlElement) nl.Item(i);
					
					//'properties'-section
					if (current.LocalName.Equals("properties"))
					{
						System.Xml.XmlNamedNodeMap nnm = current.Attributes;
						for (int j = 0; j < nnm.Count; j++)
						{
							System.Xml.XmlAttribute attr = (System.Xml.XmlAttribute) nnm.Item(j);
							
							string localName = attr.LocalName;
							if (localName.Equals("font-name"))
							{
								ft.FontName = attr.Value;
							}
							else if (localName.Equals("font-family-generic"))
							{
								ft.GenericFontFamily = attr.Value;
							}
							else if (localName.Equals("font-pitch"))
							{
							}
							else if (localName.Equals("font-size"))
							{
								// The size must be a whole number of points: '12pt' becomes 12,
								// and a fractional value such as '10.5pt' is rejected by
								// Int32.Parse.
								string tmp = attr.Value;
								if (tmp.EndsWith("pt"))
								{
									tmp = tmp.Substring(0, (tmp.Length - 2) - (0));
								}
								ft.FontSize = System.Int32.Parse(tmp);
							}
							else if (localName.Equals("font-weight"))
							{
								ft.setAttributes(attr.Value.Equals("bold"), 1);
							}
							else if (localName.Equals("font-style"))
							{
								ft.setAttributes(attr.Value.Equals("italic"), 2);
							}
							else if (localName.Equals("text-underline"))
							{
								// The underline kind is 0 for single, 1 for double, 2 for dotted
								// and 0 for any other value except none; 'none' only clears the
								// underline setting and leaves the kind as it was.
								if (attr.Value.Equals("none"))
								{
									ft.setAttributes(false, 4);
								}
								else if (attr.Value.Equals("single"))
								{
									ft.FontUnderlined = 0;
									ft.setAttributes(true, 4);
								}
								else if (attr.Value.Equals("double"))
								{
									ft.FontUnderlined = 1;
									ft.setAttributes(true, 4);
								}
								else if (attr.Value.Equals("dotted"))
								{
									ft.FontUnderlined = 2;
									ft.setAttributes(true, 4);
								}
								else
								{
									ft.FontUnderlined = 0;
									ft.setAttributes(true, 4);
								}
							}
							else if (localName.Equals("text-crossing-out"))
							{
								ft.setAttributes(!(attr.Value.Equals("none")), 32);
							}
							else if (localName.Equals("text-position"))
							{
								// A value starting with sub or super, as in 'sub 58%', sets the
								// matching setting; any other position clears both at once, since
								// 24 is 8 plus 16.
								if (attr.Value.StartsWith("sub"))
								{
									ft.setAttributes(true, 8);
								}
								else if (attr.Value.StartsWith("super"))
								{
									ft.setAttributes(true, 16);
								}
								else
								{
									ft.setAttributes(false, 24);
								}
							}
							else if (localName.Equals("color"))
							{
							}
							else if (localName.Equals("text-background-color"))
							{
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Reads paragraph properties into pt: alignment, indents, spacing, line height, page and
		/// keep rules and tab stops, then the master-page name from the style element itself.
		/// Attributes only ever set values, so a break or keep attribute with any other value
		/// leaves the template as it was.
		/// </summary>
		private void  generateParagraphStyles(System.Xml.XmlElement e, AjParagraphTemplate pt)
		{
            string tmp; // used for line-height
			// Indents are collected first and written together after the loop, so one indent
			// attribute also resets the other to 0.0: margin-left='1cm' alone gives IndentLeftCm
			// 1.0 and IndentSpecialCm 0.0.
			bool indent = false;
			double textIndent = 0.0;
			double marginLeft = 0.0;
			
			System.Xml.XmlNodeList nl = e.ChildNodes;
			for (int i = 0; i < nl.Count; i++)
			{
				if (nl.Item(i) is System.Xml.XmlElement)
				{
					System.Xml.XmlElement current = (System.Xml.XmlElement) nl.Item(i);
					
					//'properties'-section
					if (current.LocalName.Equals("properties"))
					{
						System.Xml.XmlNamedNodeMap nnm = current.Attributes;
						for (int j = 0; j < nnm.Count; j++)
						{
							System.Xml.XmlAttribute attr = (System.Xml.XmlAttribute) nnm.Item(j);
							
							string localName = attr.LocalName;
							if (localName.Equals("text-align"))
							{
								// Alignment is compared case-insensitively: start gives 0, center
								// 1, end 2 and justify 3, and any other value keeps the current
								// justification.
								if (attr.Value.ToUpper().Equals("start".ToUpper()))
								{
									pt.Justify = 0;
								}
								else if (attr.Value.ToUpper().Equals("end".ToUpper()))
								{
									pt.Justify = 2;
								}
								else if (attr.Value.ToUpper().Equals("center".ToUpper()))
								{
									pt.Justify = 1;
								}
								else if (attr.Value.ToUpper().Equals("justify".ToUpper()))
								{
									pt.Justify = 3;
								}
							}
							else if (localName.Equals("text-indent"))
							{
								textIndent = getCm(attr.Value);
								indent = true;
							}
							else if (localName.Equals("margin-left"))
							{
								marginLeft = getCm(attr.Value);
								indent = true;
							}
							else if (localName.Equals("margin-right"))
							{
								pt.IndentRightCm = getCm(attr.Value);
							}
							else if (localName.Equals("margin-top"))
							{
								// Vertical spacing is stored in points, converted through
								// centimetres, so '0.2cm' becomes getPtFromCm(0.2).
								pt.SpaceAbovePt = AjPaperSize.getPtFromCm(getCm(attr.Value));
							}
							else if (localName.Equals("margin-bottom"))
							{
								pt.SpaceUnderPt = AjPaperSize.getPtFromCm(getCm(attr.Value));
							}
							else if (localName.Equals("line-height"))
							{
								//attr.Value = 115%, 0.5cm;
                                if (attr.Value.IndexOf("%") > - 1)
                                {
                                    // A percentage becomes a factor: '115%' loses its '%', leaving
                                    // 115, which divided by 100.0 gives 1.15 for proportional
                                    // spacing; the percentage must be an integer. A value
                                    // containing cm becomes an exact spacing in points, and any
                                    // other form is ignored.
                                    tmp = attr.Value.Substring(0, (attr.Value.Length - 1) - (0));
                                    pt.RowSpace = System.Int32.Parse(tmp) / 100.0;
                                    pt.UseExactRowSpace = false;
                                }
                                else if (attr.Value.IndexOf("cm") > - 1)
                                {
                                    pt.RowSpace = AjPaperSize.getPtFromCm(getCm(attr.Value));
                                    pt.UseExactRowSpace = true;
                                }
							}
							else if (localName.Equals("break-before"))
							{
								if (attr.Value.Equals("page"))
								{
									pt.HardPageBreakBeforeObject = 1;
								}
							}
							else if (localName.Equals("break-after"))
							{
								if (attr.Value.Equals("page"))
								{
								}
							}
							else if (localName.Equals("keep-with-next"))
							{
								if (attr.Value.Equals("true"))
								{
									pt.KeepWithNext = 1;
								}
							}
							else if (localName.Equals("break-inside"))
							{
								if (attr.Value.Equals("avoid"))
								{
									pt.KeepTogether = 1;
								}
							}
						}
						
						System.Xml.XmlNodeList nl2 = current.ChildNodes;
						for (int i2 = 0; i2 < nl2.Count; i2++)
						{
							System.Xml.XmlNode node2 = nl2.Item(i2);
							if (node2 is System.Xml.XmlElement)
							{
								System.Xml.XmlElement current2 = (System.Xml.XmlElement) node2;
								
								//'tab-stops'-section
								if (current2.LocalName.Equals("tab-stops"))
								{
									System.Xml.XmlNodeList nl3 = current2.ChildNodes;
									for (int i3 = 0; i3 < nl3.Count; i3++)
									{
										System.Xml.XmlNode node3 = nl3.Item(i3);
										if (node3 is System.Xml.XmlElement)
										{
											System.Xml.XmlElement current3 = (System.Xml.XmlElement) node3;
											if (current3.LocalName.Equals("tab-stop"))
											{
												int type;
												string tabType = current3.GetAttribute("type", styleNamespaceURI);
												// Tab types are left 0, center 1, right 2 and char
												// 3, and unknown or missing types fall back to 0.
												// The position is in centimetres and is 0.0 if
												// missing.
												if (tabType.Equals("left"))
													type = 0;
												else if (tabType.Equals("right"))
													type = 2;
												else if (tabType.Equals("center"))
													type = 1;
												else if (tabType.Equals("char"))
													type = 3;
												else
													type = 0;
												pt.setTabDefinition(type, getCm(current3.GetAttribute("position", styleNamespaceURI)));
											}
										}
									}
								}
							}
						}
					}
				}
			}
			
			if (indent)
			{
				pt.IndentLeftCm = marginLeft;
				pt.IndentSpecialCm = textIndent;
			}
			
			// GetAttribute returns an empty string when master-page-name is absent, and
			// getInfoFromParagraphAttributes treats an empty MasterPageStyle as no page change.
			pt.MasterPageStyle = e.GetAttribute("master-page-name", styleNamespaceURI);
		}
		
		/// <summary>
		/// Fills a table template from its style element. The properties element is matched by its
		/// prefixed name style:properties, so this lookup depends on the document using the style
		/// prefix. Width and left margin are in centimetres, and the break, keep and row-splitting
		/// flags follow the listed values.
		/// </summary>
		private void  generateTableStyles(System.Xml.XmlElement e, TableTemplate tt)
		{
			tt.masterPageStyle = e.GetAttribute("master-page-name", styleNamespaceURI);
			
			System.Xml.XmlNodeList nl = e.ChildNodes;
			for (int i = 0; i < nl.Count; i++)
			{
				if (nl.Item(i) is System.Xml.XmlElement)
				{
					System.Xml.XmlElement current = (System.Xml.XmlElement) nl.Item(i);
					
					//'properties'-section
					if (current.Name.Equals("style:properties"))
					{
						System.Xml.XmlNamedNodeMap nnm = current.Attributes;
						for (int j = 0; j < nnm.Count; j++)
						{
							System.Xml.XmlAttribute attr = (System.Xml.XmlAttribute) nnm.Item(j);
							
							string localName = attr.LocalName;
							if (localName.Equals("break-before"))
							{
								if (attr.Value.Equals("page"))
								{
									tt.breakBefore = true;
								}
							}
							else if (localName.Equals("keep-with-next"))
							{
								if (attr.Value.Equals("true"))
								{
									tt.keepWithNext = true;
								}
							}
							else if (localName.Equals("width"))
							{
								tt.width = getCm(attr.Value);
							}
							else if (localName.Equals("margin-left"))
							{
								tt.leftMargin = getCm(attr.Value);
							}
							else if (localName.Equals("may-break-between-rows"))
							{
								tt.breakBetweenRows = attr.Value.Equals("true");
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Row styles are registered by name but are given no properties.
		/// </summary>
		private void  generateTableRowStyles(System.Xml.XmlElement e, TableRowTemplate trt)
		{
		}
		
		/// <summary>
		/// Column styles take their width in centimetres from style:column-width and an
		/// adjust-width state of 1 when njab:aws is 'add-to'; both attributes are matched by
		/// prefixed name. checkElement uses this width and state for every repeated column.
		/// </summary>
		private void  generateTableColumnStyles(System.Xml.XmlElement e, TableColumnTemplate tct)
		{
			System.Xml.XmlNodeList nl = e.ChildNodes;
			for (int i = 0; i < nl.Count; i++)
			{
				if (nl.Item(i) is System.Xml.XmlElement)
				{
					System.Xml.XmlElement current = (System.Xml.XmlElement) nl.Item(i);
					
					//'properties'-section
					if (current.Name.Equals("style:properties"))
					{
						System.Xml.XmlNamedNodeMap nnm = current.Attributes;
						for (int j = 0; j < nnm.Count; j++)
						{
							System.Xml.XmlAttribute attr = (System.Xml.XmlAttribute) nnm.Item(j);
							if (attr.Name.Equals("style:column-width"))
							{
								tct.width = getCm(attr.Value);
							}
							else if (attr.Name.Equals("njab:aws") && attr.Value.Equals("add-to"))
							{
								tct.adjustWidthState = 1;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Borders and padding come either from the fo shorthand attributes or from per-side ones.
		/// With both shorthands, all four sides share them; with one shorthand, it is combined with
		/// each side's own attribute of the other kind; with neither, each side reads its own pair.
		/// For example, padding='0.1cm' with only border-left gives every side 0.1cm padding, the
		/// left side its border string and the other sides empty border strings.
		/// </summary>
		private void  generateTableCellStyles(System.Xml.XmlElement e, TableCellTemplate tct)
		{
            string padding;
            string border;
            string verticalJustify;
			System.Xml.XmlNodeList nl = e.ChildNodes;
			for (int i = 0; i < nl.Count; i++)
			{
				if (nl.Item(i) is System.Xml.XmlElement)
				{
					System.Xml.XmlElement current = (System.Xml.XmlElement) nl.Item(i);
					if (current.LocalName.Equals("properties"))
					{
						padding = current.GetAttribute("padding", foNamespaceURI);
						if (padding.Equals(""))
						{
							padding = null;
						}
						
						border = current.GetAttribute("border", foNamespaceURI);
						if (border.Equals(""))
						{
							border = null;
						}
						
						if (padding != null && border != null)
						{
							tct.setLeftValues(padding, border);
							tct.setTopValues(padding, border);
							tct.setRightValues(padding, border);
							tct.setBottomValues(padding, border);
						}
						else if (padding != null)
						{
							border = current.GetAttribute("border-left", foNamespaceURI);
							tct.setLeftValues(padding, border);
							border = current.GetAttribute("border-top", foNamespaceURI);
							tct.setTopValues(padding, border);
							border = current.GetAttribute("border-right", foNamespaceURI);
							tct.setRightValues(padding, border);
							border = current.GetAttribute("border-bottom", foNamespaceURI);
							tct.setBottomValues(padding, border);
						}
						else if (border != null)
						{
							padding = current.GetAttribute("padding-left", foNamespaceURI);
							tct.setLeftValues(padding, border);
							padding = current.GetAttribute("padding-top", foNamespaceURI);
							tct.setTopValues(padding, border);
							padding = current.GetAttribute("padding-right", foNamespaceURI);
							tct.setRightValues(padding, border);
							padding = current.GetAttribute("padding-bottom", foNamespaceURI);
							tct.setBottomValues(padding, border);
						}
						else
						{
							padding = current.GetAttribute("padding-left", foNamespaceURI);
							border = current.GetAttribute("border-left", foNamespaceURI);
							tct.setLeftValues(padding, border);
							padding = current.GetAttribute("padding-top", foNamespaceURI);
							border = current.GetAttribute("border-top", foNamespaceURI);
							tct.setTopValues(padding, border);
							padding = current.GetAttribute("padding-right", foNamespaceURI);
							border = current.GetAttribute("border-right", foNamespaceURI);
							tct.setRightValues(padding, border);
							padding = current.GetAttribute("padding-bottom", foNamespaceURI);
							border = current.GetAttribute("border-bottom", foNamespaceURI);
							tct.setBottomValues(padding, border);
						}
                        // Vertical alignment is read by the prefixed name style:vertical-align:
                        // middle gives centre, bottom gives bottom, and anything else, including a
                        // missing value, gives top.
                        verticalJustify = current.GetAttribute("style:vertical-align");
                        if (verticalJustify.Equals("middle"))
                        {
                            tct.verticalJustify = TableCellTemplate.CENTER_JUSTIFY;
                        }
                        else if (verticalJustify.Equals("bottom"))
                        {
                            tct.verticalJustify = TableCellTemplate.BOTTOM_JUSTIFY;
                        }
                        else
                        {
                            tct.verticalJustify = TableCellTemplate.TOP_JUSTIFY;
                        }
					}
				}
			}
		}
		
		/// <summary>
		/// Copies a page master's geometry into pft in centimetres. The first page number is -1
		/// when the attribute is absent and must be an integer otherwise. Header and footer sizes
		/// come from the first style properties element anywhere under header-style or
		/// footer-style; without one, those values are not assigned.
		/// </summary>
		private void  generatePageMasterStyles(System.Xml.XmlElement pageMasterElement, PageFormatTemplate pft)
		{
			System.Xml.XmlNodeList nl = pageMasterElement.ChildNodes;
			for (int i = 0; i < nl.Count; i++)
			{
				if (nl.Item(i) is System.Xml.XmlElement)
				{
					System.Xml.XmlElement current = (System.Xml.XmlElement) nl.Item(i);
					
					if (current.LocalName.Equals("properties"))
					{
						pft.PageLeftMarginCm = getCm(current.GetAttribute("margin-left", foNamespaceURI));
						pft.PageTopMarginCm = getCm(current.GetAttribute("margin-top", foNamespaceURI));
						pft.PageRightMarginCm = getCm(current.GetAttribute("margin-right", foNamespaceURI));
						pft.PageBottomMarginCm = getCm(current.GetAttribute("margin-bottom", foNamespaceURI));
						pft.PageHeightCm = getCm(current.GetAttribute("page-height", foNamespaceURI));
						pft.PageWidthCm = getCm(current.GetAttribute("page-width", foNamespaceURI));
                        pft.FirstPagenumber = current.HasAttribute("first-page-number", styleNamespaceURI) ? Int32.Parse(current.GetAttribute("first-page-number", styleNamespaceURI)) : -1;
					}
					else if (current.LocalName.Equals("header-style"))
					{
						System.Xml.XmlNodeList nl2 = current.GetElementsByTagName("properties", styleNamespaceURI);
						if (nl2.Count > 0)
						{
							System.Xml.XmlElement eCurrent2 = (System.Xml.XmlElement) nl2.Item(0);
							pft.HeaderMinHeightCm = getCm(eCurrent2.GetAttribute("min-height", foNamespaceURI));
							pft.HeaderMarginBottomCm = getCm(eCurrent2.GetAttribute("margin-bottom", foNamespaceURI));
						}
					}
					else if (current.LocalName.Equals("footer-style"))
					{
						System.Xml.XmlNodeList nl2 = current.GetElementsByTagName("properties", styleNamespaceURI);
						if (nl2.Count > 0)
						{
							System.Xml.XmlElement eCurrent2 = (System.Xml.XmlElement) nl2.Item(0);
							pft.FooterMinHeightCm = getCm(eCurrent2.GetAttribute("min-height", foNamespaceURI));
							pft.FooterMarginTopCm = getCm(eCurrent2.GetAttribute("margin-top", foNamespaceURI));
						}
					}
				}
			}
		}

        /// <summary>
        /// Find the page master template with the given name.
        /// </summary>
        /// <param name="pageMasterName">The page master name.</param>
        /// <returns>The page master with given name.</returns>
        /// <exception cref="Exception">Is thrown when there is no page master with the given name.</exception>
        private PageFormatTemplate FindPageMasterTemplate(string pageMasterName)
        {
            // pageMasterStyles holds the page masters from every style container parsed, in parse
            // order, and the first name match wins.
            IEnumerator pageMasterIter = this.pageMasterStyles.GetEnumerator();
            while (pageMasterIter.MoveNext())
            {
                PageFormatTemplate format = (PageFormatTemplate)pageMasterIter.Current;
                if (format.Name.Equals(pageMasterName))
                {
                    return format;
                }
            }
            throw new Exception(Translator.getString("exception_can_not_find_page_master") + " " + pageMasterName);
        }

		/// <summary>
		/// Builds one PageContent per master-page element in the style namespace and links it to
		/// its page master by page-master-name, so page masters must already be parsed. Header and
		/// footer elements are stored unparsed and walked later by header and footer. Left-page
		/// variants are ignored, and when several headers occur the last one is kept.
		/// </summary>
		private void  generatePageContent(System.Xml.XmlElement styles, ArrayList masterPageStyles)
		{
			System.Xml.XmlNodeList nl = styles.ChildNodes;
			for (int i = 0; i < nl.Count; i++)
			{
				if (nl.Item(i) is System.Xml.XmlElement)
				{
					System.Xml.XmlElement current = (System.Xml.XmlElement) nl.Item(i);
					if (current.LocalName.Equals("master-page") && current.NamespaceURI != null && current.NamespaceURI.Equals(styleNamespaceURI))
					{
                        PageContent pc = new PageContent(current.GetAttribute("name", styleNamespaceURI));
						string pmName = current.GetAttribute("page-master-name", styleNamespaceURI);
                        pc.PageFormatTemplate = FindPageMasterTemplate(pmName);
						System.Xml.XmlNodeList nl2 = current.ChildNodes;
						for (int i2 = 0; i2 < nl2.Count; i2++)
						{
							if (nl2.Item(i2) is System.Xml.XmlElement)
							{
								System.Xml.XmlElement current2 = (System.Xml.XmlElement) nl2.Item(i2);
								if (current2.LocalName.Equals("header"))
								{
									pc.Header = current2;
								}
								else if (current2.LocalName.Equals("header-left"))
								{
								}
								else if (current2.LocalName.Equals("footer"))
								{
									pc.Footer = current2;
								}
								else if (current2.LocalName.Equals("footer-left"))
								{
								}
							}
						}
						masterPageStyles.Add(pc);
					}
				}
			}
		}
		
		/// <summary>
		/// Converts one styles container into templates appended to styleList, and page-master
		/// elements into entries of pageMasterStyles. Parents are resolved through findFormatStyle
		/// at the moment each style is read, so a parent must appear earlier in this container or
		/// in a list that is searched at that time. Families are compared case-insensitively, and
		/// unknown families and other element names are skipped.
		/// </summary>
		private void  generateStyleListPart(System.Xml.XmlElement styles, ArrayList styleList, ArrayList pageMasterStyles)
		{
			System.Xml.XmlNodeList nl = styles.ChildNodes;
			for (int i = 0; i < nl.Count; i++)
			{
				if (nl.Item(i).NodeType == System.Xml.XmlNodeType.Element)
				{
					System.Xml.XmlElement current = (System.Xml.XmlElement) nl.Item(i);
					
					///////////////////	STYLE
					if (current.LocalName.Equals("style"))
					{
						string styleFamily = current.GetAttribute("family", styleNamespaceURI);
						string styleName = current.GetAttribute("name", styleNamespaceURI);
						string styleParent = null;
						if(current.HasAttribute("parent-style-name", styleNamespaceURI))
						{
							styleParent = current.GetAttribute("parent-style-name", styleNamespaceURI);
						}
                        // A missing parent-style-name leaves styleParent null, and
                        // findFormatStyleInList returns null for a null name.
                        object formatStyle = findFormatStyle(styleParent);
						if (styleFamily.ToUpper().Equals("paragraph".ToUpper()))
						{
							// A paragraph style without a resolvable parent is built on the
							// current default paragraph template, which is the last paragraph
							// default-style read so far.
							if (formatStyle == null)
							{
								// no hit - use defaultParagraphTemplate as default
								formatStyle = defaultParagraphTemplate;
							}
							// OpenOffice paragraph-styles
							AjParagraphTemplate pt = new AjParagraphTemplate((AjParagraphTemplate) formatStyle, styleName);
							generateParagraphStyles(current, pt);
							// Paragraph styles also get character properties, so the paragraph
							// style's font settings are stored on the paragraph template itself.
							generateTextStyles(current, pt);
							styleList.Add(pt);
						}
						else if (styleFamily.ToUpper().Equals("text".ToUpper()))
						{
							// OpenOffice-text-styles
							AjFontTemplate ft = new AjFontTemplate((AjFontTemplate) formatStyle, styleName);
							// Text styles are built on the resolved parent cast to AjFontTemplate,
							// or on null when there is none, and then receive character properties
							// only.
							generateTextStyles(current, ft);
							styleList.Add(ft);
						}
						else if (styleFamily.ToUpper().Equals("table".ToUpper()))
						{
							TableTemplate tt = new TableTemplate(styleName);
							generateTableStyles(current, tt);
							styleList.Add(tt);
						}
						else if (styleFamily.ToUpper().Equals("table-row".ToUpper()))
						{
							TableRowTemplate trt = new TableRowTemplate(styleName);
							generateTableRowStyles(current, trt);
							styleList.Add(trt);
						}
						else if (styleFamily.ToUpper().Equals("table-column".ToUpper()))
						{
							TableColumnTemplate tct = new TableColumnTemplate(styleName);
							generateTableColumnStyles(current, tct);
							styleList.Add(tct);
						}
						else if (styleFamily.ToUpper().Equals("table-cell".ToUpper()))
						{
							TableCellTemplate tct = new TableCellTemplate(styleName);
							generateTableCellStyles(current, tct);
							styleList.Add(tct);
						}
					}
						///////////////////	DEFAULT STYLE
					else if (current.LocalName.Equals("default-style"))
					{
						string styleFamily = current.GetAttribute("family", styleNamespaceURI);
						string styleName = current.GetAttribute("name", styleNamespaceURI);
						// An unnamed default style is registered as Default. The parent is read
						// from the first child element, which must exist.
						if (styleName == null || styleName.Equals(""))
							styleName = "Default";
                        System.Xml.XmlElement e = FirstChildElement(current);
						string parentStyle = e.GetAttribute("parent-style-name", styleNamespaceURI);
						object formatStyle = findFormatStyle(parentStyle);
						if (styleFamily.ToUpper().Equals("paragraph".ToUpper()))
						{
							// OpenOffice paragraph-styles
							defaultParagraphTemplate = new AjParagraphTemplate((AjParagraphTemplate) formatStyle, styleName);
							// The new default replaces defaultParagraphTemplate, so paragraph
							// styles read later without a parent, and the fallback in
							// ParagraphTemplate, use it.
							generateParagraphStyles(current, defaultParagraphTemplate);
							generateTextStyles(current, defaultParagraphTemplate);
							styleList.Add(defaultParagraphTemplate);
						}
					}
						///////////////////	PAGE MASTER STYLE
					else if (current.LocalName.Equals("page-master"))
					{
						// Page masters from every parsed container go into one shared list, which
						// master pages are linked against.
						PageFormatTemplate format = new PageFormatTemplate(current.GetAttribute("name", styleNamespaceURI));
						generatePageMasterStyles(current, format);
						pageMasterStyles.Add(format);
					}
				}
			}
		}
		
		/// <summary>
		/// Only changes which list findFormatStyle searches first; nothing is copied.
		/// </summary>
		private void  activateStyleList(ArrayList list)
		{
			this.activeStyleList = list;
		}
		
		/// <summary>
		/// Runs once, guarded by styleList being null. The order matters because parents are
		/// resolved against the active list while parsing. Static styles come first, then the
		/// styles document's automatic styles into their own active list, then the content
		/// document's automatic styles with the content list active, and finally master pages,
		/// which need all page masters. Content automatic styles can therefore use static styles as
		/// parents, but not the styles document's automatic ones.
		/// </summary>
		private void  generateStyleList()
		{
			if (styleList == null)
			{
                styleList = new ArrayList();
                automaticStyleListStyles = new ArrayList(); // All the style:styles are in here.
                automaticStyleListContent = new ArrayList(); // All the automaticstyles are in here.
				this.pageMasterStyles = new ArrayList();
                masterPageStyles = new ArrayList();
				activateStyleList(automaticStyleListStyles);

				System.Xml.XmlElement stylesElement = FindElement(this.openOfficeCompiledDocs.Styles, officeNamespaceURI, "styles");
				// While static styles are parsed, the active list is the still-empty automatic
				// list of the styles document, so parents resolve from static styles read earlier.
				generateStyleListPart(stylesElement, styleList, this.pageMasterStyles);

				stylesElement = FindElement(this.openOfficeCompiledDocs.Styles, officeNamespaceURI, "automatic-styles");

				generateStyleListPart(stylesElement, automaticStyleListStyles, this.pageMasterStyles);
				activateStyleList(this.automaticStyleListContent);
				
				stylesElement = FindElement(this.openOfficeCompiledDocs.Content, officeNamespaceURI, "automatic-styles");
				
				generateStyleListPart(stylesElement, this.automaticStyleListContent, this.pageMasterStyles);
				activateStyleList(this.automaticStyleListStyles); // .. which activates style list for paragraphs, images, table, n.m.

				stylesElement = FindElement(this.openOfficeCompiledDocs.Styles, officeNamespaceURI, "master-styles");
				
				generatePageContent(stylesElement, this.masterPageStyles);
			}
		}
		
		/// <summary>
		/// Linear, case-sensitive name search that returns the first match; a null name, a null
		/// list or no match gives null.
		/// </summary>
		private AjBaseTemplate findFormatStyleInList(ArrayList list, string styleName)
		{
            if (styleName != null && list != null)
			{
                IEnumerator styleIter = list.GetEnumerator();
                while (styleIter.MoveNext())
                {
                    AjBaseTemplate template = (AjBaseTemplate)styleIter.Current;
                    if (template.Name.Equals(styleName))
                    {
                        return template;
                    }
                }
			}
			return null;
		}

        /// <summary>
        /// The active list is searched before the static styles, so an automatic style hides a
        /// static one of the same name; an automatic 'P1' in the content wins over a static 'P1'.
        /// </summary>
        private AjBaseTemplate findFormatStyle(string styleName)
        {
            AjBaseTemplate ret = findFormatStyleInList(ActiveStyleList, styleName);
            if (ret != null)
            {
                return ret;
            }
            return findFormatStyleInList(styleList, styleName);
        }
		
		/// <summary>
		/// Pushes the span's template, or null if the name resolves nowhere, for as long as its
		/// children are walked, so their text picks it up through ConcatLinkedTemplate; then pops
		/// it.
		/// </summary>
		private void  getInfoFromSpanAttributes(System.Xml.XmlElement e)
		{
			string ref_Renamed = e.GetAttribute("style-name", textNamespaceURI);
			paragraphStyleStack.Add(findFormatStyle(ref_Renamed));
			
			checkChildElements(e);
			
			SupportClass.StackSupport.Pop(paragraphStyleStack);
		}
		
		/// <summary>
		/// Opens a new paragraph in the resolved style, which must be a paragraph template. A
		/// non-empty master-page name first starts a report section with that master page's format,
		/// and that master page must exist. Cached start bookmarks move into the new paragraph and
		/// the whole cache is emptied, so cached ends are discarded. After the children are walked,
		/// the paragraph goes into the open cell if there is one, otherwise into the report, and p
		/// is cleared.
		/// </summary>
		private void  getInfoFromParagraphAttributes(System.Xml.XmlElement e)
		{
			string ref_Renamed = e.GetAttribute("style-name", textNamespaceURI);
			AjParagraphTemplate pt = (AjParagraphTemplate) findFormatStyle(ref_Renamed);
			if (!pt.MasterPageStyle.Equals(""))
			{
				PageFormatTemplate pft = FindMasterPageWithName(pt.MasterPageStyle).PageFormatTemplate;
				report.addDocumentSection(pt.MasterPageStyle, pft);
			}
			
			
			p = new AjParagraph(report, pt);
			if (bookmarkCache.Count != 0)
			{
				for (int i = 0; i < bookmarkCache.Count; i++)
				{
					if (((AjBookmark) bookmarkCache[i]).Kind == 0)
					{
						p.addBookmark((AjBookmark) bookmarkCache[i]);
					}
				}
				bookmarkCache.Clear();
			}
			
			// Pushing the paragraph template lets text inside it reach the paragraph and gives
			// spans their base paragraph style.
			paragraphStyleStack.Add(pt);
			
			checkChildElements(e);
			
			SupportClass.StackSupport.Pop(paragraphStyleStack);
			
			if (cellData != null)
			{
				cellData.addParagraph(this.p);
			}
			else
			{
				report.addParagraph(this.p);
			}
			p = null;
		}

        /// <summary>
        /// Entity references add nothing to the report.
        /// </summary>
        private void checkEntity(XmlEntityReference e)
        {
        }

        /// <summary>
        /// The style stack serves as the sign of being inside a paragraph or span. While it is
        /// empty, text such as whitespace between table rows is dropped; otherwise the text is
        /// added with the innermost paragraph style and the merged span style.
        /// </summary>
        private void generateTextInCurrentObject(string s)
        {
            if ((paragraphStyleStack != null) && paragraphStyleStack.Count != 0)
            {
                p.addText(s, ParagraphTemplate, ConcatLinkedTemplate);
            }
        }
		
        #region Fields

        internal AjReport report;

        internal OpenOfficeCompiledDocuments openOfficeCompiledDocs;

        internal string defaultFieldFormat;

        internal CompilerAddressInterface addressInterface;
        /// <summary>
        /// The paragraph being filled: set while a p element's children are walked and null
        /// otherwise, and many branches of checkElement test it before adding content.
        /// </summary>
        internal AjParagraph p;
        /// <summary>
        /// The table, row and cell being built; table is saved and restored around nested tables,
        /// while rowData and cellData are reset to null once added.
        /// </summary>
        internal AjTable table;
        internal AjRowData rowData;
        internal AjCellData cellData;
        internal AjTableOfContent toc;

        /// <summary>
        /// Counts the table-header-columns elements seen in the current table; body rows use it to
        /// pick their row kind.
        /// </summary>
        internal int tableHeaderRowCount;

        internal bool inTableHeader = false;
		
		
		//   for nested span and paragraphs
		internal System.Collections.ArrayList paragraphStyleStack;
		
		//   currently used stylelist
		internal ArrayList activeStyleList;
		
		//   list of all staticstyles
		internal ArrayList styleList;
		
		//   list of automatic styles for paragraphs, tables and images
		internal ArrayList automaticStyleListStyles;
		
		//   list of automatic styles for paragraphs, tables and images
		internal ArrayList automaticStyleListContent;
		
		//   list of documentContent - pagesizes, margins and so on.
		internal ArrayList pageMasterStyles;
		
		//   list of page-format-styles
		internal ArrayList masterPageStyles;
		
		internal ResourceOwnerInterface resourceOwner = null;

        internal static string textNamespaceURI = "http://openoffice.org/2000/text";
		
		internal string officeNamespacePrefix = "office";
		internal string officeNamespaceURI = "http://openoffice.org/2000/office";
		
		internal string styleNamespacePrefix = "style";
		internal string styleNamespaceURI = "http://openoffice.org/2000/style";
		
        internal string textNamespacePrefix = "text";
		
		internal string tableNamespacePrefix = "table";
		internal string tableNamespaceURI = "http://openoffice.org/2000/table";
		
		internal string foNamespacePrefix = "fo";
		internal string foNamespaceURI = "http://www.w3.org/1999/XSL/Format";
		
		internal string xlinkNamespacePrefix = "xlink";
		internal string xlinkNamespaceURI = "http://www.w3.org/1999/xlink";
		
		internal string drawNamespacePrefix = "draw";
		internal string drawNamespaceURI = "http://openoffice.org/2000/drawing";
		
		internal string svgNamespacePrefix = "svg";
		internal string svgNamespaceURI = "http://www.w3.org/2000/svg";

        /// <summary>
        /// Set by a paragraph default-style; it becomes the parent of paragraph styles without one
        /// and the fallback of ParagraphTemplate.
        /// </summary>
        internal AjParagraphTemplate defaultParagraphTemplate;

        #endregion
	}
}
