using System;
using System.Collections;
using System.Xml;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
#if false // FindFormatStyleCallBack stands again in AjReportApi.cs, which is built.
	/// <summary>
	/// Resolves a style name to its template; used when building from XML.
	/// </summary>
	public delegate AjBaseTemplate FindFormatStyleCallBack(string name);
#endif
	
	/// <summary>
	/// Collects the entries of a table of contents, found by paragraph styles or index marks.
	/// </summary>
	public class AjTableOfContent
	{

		private ArrayList buildStyles;
		private ArrayList formatStyles;
		private ArrayList entries;
		public int levels;
		public bool rightAlignPageNumbers;
		public bool showPageNumbers;
		public bool showTabLeader;
		public bool useSourceStyles;
		public bool useIndexMarks;


		private void addEntry(int level, String text, AjBookmark bookmark)
		{
			AjTableOfContentEntry entry = new AjTableOfContentEntry();
			
			entry.level = level;
			entry.text = text;
			entry.bookmark = bookmark;
			
			entries.Add(entry); 
		}	

		public AjTableOfContent()
		{
			buildStyles = new ArrayList();
			formatStyles = new ArrayList();
			entries = new ArrayList();
		}

		public virtual void addBuildStyle (int level, String name) 
		{
			AjTableOfContentStyle style = new AjTableOfContentStyle();
			
			style.level = level;
			style.name = name;
			
			buildStyles.Add(style); 
		}

		public virtual AjTableOfContentStyle findBuildStyle(String name)
		{
			for (int i = 0; i < this.buildStylesSize(); i++) 
			{
				if (this.getBuildStyle(i).name.Equals(name)) 
					return this.getBuildStyle(i);
			}
			return null;
		}

		public virtual int buildStylesSize()
		{
			return buildStyles.Count;
		}

		public virtual AjTableOfContentStyle getBuildStyle(int index)
		{
			return (AjTableOfContentStyle) buildStyles[index];
		}

		public virtual void addFormatStyle(int level, String name, AjBaseTemplate style) 
		{
			AjTableOfContentStyle tableOfContentStyle = new AjTableOfContentStyle();
			
			tableOfContentStyle.level = level;
			tableOfContentStyle.name = name;
			tableOfContentStyle.style = style;
			
			formatStyles.Add(tableOfContentStyle); 
		}

		public virtual AjTableOfContentStyle findFormatStyle(String name) 
		{
			for (int i=0; i < formatStylesSize(); i++) {
				if (getFormatStyle(i).name.Equals(name)) {
					return getFormatStyle(i);
				}
			}
			return null;
		}

		public virtual AjTableOfContentStyle findFormatStyle(int level) 
		{
			for (int i = 0; i < this.formatStylesSize(); i++) 
			{
				if (this.getFormatStyle(i).level == level) 
					return this.getFormatStyle(i);
			}
			return null;
		}

		public virtual int formatStylesSize() 
		{
			return formatStyles.Count;
		}

		public virtual AjTableOfContentStyle getFormatStyle(int index)
		{
			return (AjTableOfContentStyle) formatStyles[index];
		}

		public virtual int entriesSize()
		{
			return entries.Count; 
		}

		public virtual AjTableOfContentEntry getEntry(int index)
		{
			return (AjTableOfContentEntry) entries[index];
		}

		/// <summary>
		/// Walks paragraphs in order, recursing into section bodies, and adds at most one entry per
		/// paragraph.
		/// </summary>
		public virtual void makeTableOfContent(ArrayList paragraphList) 
		{
			IEnumerator i = paragraphList.GetEnumerator();
			object o = null;
			while (i.MoveNext()) 
			{
				o = i.Current; 
				// Look in section too.
				if (o is AjDocumentSection) 
				{
					AjDocumentSection section = (AjDocumentSection) o;
					if (section.Page != null) 
					{
						if (section.Page.Body != null) 
						{
							this.makeTableOfContent(section.Page.Body);
						}
					}
				}
				
				if (o is AjParagraph) 
				{
					bool foundTOCEntry = false;
					AjParagraph p = (AjParagraph) o;
					int currentOutlineLevel = 0;
					if (this.useSourceStyles) 
					{
						// Entry level is the position of the matching build style plus one, not
						// the style's own level field.
						for (int j = 0; (j < this.buildStylesSize()) && (!foundTOCEntry); j++) 
						{
							if (this.getBuildStyle(j).paragraphStyleIsSimular(p.pt)) 
							{
								// If wanted style in the build style list, not allready added.
								if (this.findBuildStyle(p.pt.Name) == null) 
								{
									// Matches go through parent templates, so the exact derived
									// style name is registered with the same level.
									this.addBuildStyle(this.getBuildStyle(j).level, p.pt.Name);
								}
								// Now check paragraph for text.
								IEnumerator lr = p.RowIterator;
								while (lr.MoveNext() && !foundTOCEntry) 
								{
									String aText = "";
									String indexText = "";
									AjBookmark bookmark = null;
									AjLine line = (AjLine) lr.Current;
									IEnumerator ti = line.GetEnumerator();
									while (ti.MoveNext() && !foundTOCEntry) 
									{
										o = ti.Current; // Next object in table. Can be numbering, tab char or text!
										if (o is AjTOCIndexField) 
										{
											indexText += ((AjTOCIndexField) o).textEntry;
										}
										else if (o is AjText) 
										{
											aText += ((AjText) o).text;
										}
										else if (o is AjBookmark && bookmark == null) 
										{
											bookmark = (AjBookmark) o;
										}
									}
									// Plain text wins; index mark text is used only when the line
									// has no text.
									if (String.IsNullOrEmpty(aText)) 
									{
										aText = indexText;
									}
									// A line needs both text and a bookmark; otherwise the next
									// line of the paragraph is tried.
									if (aText.Length > 0 && bookmark != null) 
									{
										this.addEntry(j + 1, aText, bookmark);
										foundTOCEntry = true;
									}
								}
							}
						}
					}
					// Index marks are used only when no style match produced an entry for this
					// paragraph.
					if (!foundTOCEntry && this.useIndexMarks) 
					{
						IEnumerator lr = p.RowIterator;
						while (lr.MoveNext() && !foundTOCEntry) 
						{
							String aText = "";
							AjBookmark bookmark = null;
							AjLine line = (AjLine) lr.Current;
							IEnumerator ti = line.GetEnumerator();
							while (ti.MoveNext() && !foundTOCEntry) 
							{
								o = ti.Current; // Next object in table. Can be numbering, tab char, TOCIndexField or text!
								if (o is AjTOCIndexField) 
								{
									aText += ((AjTOCIndexField) o).textEntry;
									currentOutlineLevel = ((AjTOCIndexField) o).level;
								}
								else if (o is AjBookmark && bookmark == null) 
								{
									bookmark = (AjBookmark) o;
								}
								// Checked after each object, so the entry is added as soon as text
								// and a bookmark have both been seen.
								if (aText.Length > 0 && bookmark != null) 
								{
									this.addEntry(currentOutlineLevel, aText, bookmark);
									foundTOCEntry = true;
								}
							} 
						}
					}
				}
			}
		}

		//Builds the index from the inner text of the xml elements
		internal void makeTableOfContent(XmlNode documentBody,  FindFormatStyleCallBack findFormatStyle)
		{
			XmlNamespaceManager manager = new XmlNamespaceManager(documentBody.OwnerDocument.NameTable);
			manager.AddNamespace("text", "http://openoffice.org/2000/text");

			// Set by the first style match and never reset, so once any paragraph matches, index
			// marks are not searched at all.
			bool foundTOCEntry = false;
			if (useSourceStyles)
			{
				//Find all the paragraphs with the reigstered styles
				int i=0;
				XmlNodeList paragraphnodes = documentBody.SelectNodes("//text:p", manager);
				// The outer loop is over build styles, so entries are grouped by level rather than
				// kept in document order. Styles registered below are not visited again.
				int sourceStylesSize = buildStylesSize();
				for (; i < sourceStylesSize; i++)
				{
					foreach (XmlElement paragraph in paragraphnodes)
					{
						if (paragraph.ParentNode == null || paragraph.ParentNode.LocalName == "table-cell")
							continue; //Headers in tables are skipped

						string paragraphName = paragraph.GetAttribute("style-name", XmlToAjReport.textNamespaceURI);
						AjBaseTemplate template = findFormatStyle(paragraphName);
						if (template != null && template is AjFontTemplate && getBuildStyle(i).paragraphStyleIsSimular((AjFontTemplate)template))
						{
							foundTOCEntry = true;

							// If wanted style is in the build style list, not already added.
							if (findBuildStyle(paragraphName) == null)
							{
								addBuildStyle(getBuildStyle(i).level, paragraphName);
							}

							//Find all the bookmarks and display the text according to the standards
							string text = paragraph.InnerText;
							if (String.IsNullOrEmpty(text.Trim()))
							{
								//The logic is to handle heading-text of word docs since this seems to be exported as Toc mark required to be displayed as a TOC entry
								XmlElement tocMark = paragraph.SelectSingleNode("text:toc-mark", manager) as XmlElement;
								if (tocMark != null)
								{
									int level;
									// The mark's text is used only when its outline level equals
									// this style's level.
									if (Int32.TryParse(tocMark.GetAttribute("outline-level",XmlToAjReport.textNamespaceURI), out level) && level == i + 1)
									{
										text = tocMark.GetAttribute("string-value", XmlToAjReport.textNamespaceURI);
									}
								}
							}
							if (!String.IsNullOrEmpty(text.Trim()))
							{
								XmlElement bookmarkstartElement = paragraph.SelectSingleNode("text:bookmark-start", manager) as XmlElement;
								if (bookmarkstartElement != null)
								{
									// Without a bookmark-start in the paragraph no entry is added
									// even if text was found.
									addEntry(i+1, text, new AjBookmark(bookmarkstartElement.GetAttribute("name",XmlToAjReport.textNamespaceURI), 0));
								}
							}
						}
					}
				}
			}

			if (!foundTOCEntry && useIndexMarks) 
			{
				XmlNodeList tocMarkNodes = documentBody.SelectNodes("//text:toc-mark", manager);

				foreach (XmlElement tocMarks in tocMarkNodes)
				{
					int outlineLevel;

					if (Int32.TryParse(tocMarks.GetAttribute("outline-level", XmlToAjReport.textNamespaceURI), out outlineLevel))
					{
						// Only adding the entry, not finding a referencing bookmark... This doesn't work if the tocMark
						// was placed before the bookmark, but probably uncommon.
						addEntry(outlineLevel , tocMarks.GetAttribute("string-value", XmlToAjReport.textNamespaceURI), null);
					}					
				}
			}
		}
	}

	public class AjTableOfContentEntry
	{
		public int level;
		public String text;
		public AjBookmark bookmark;
	}

	public class AjTableOfContentStyle
	{
		public int level;
		public AjBaseTemplate style;
		public String name = "";

		public virtual bool Valid
		{
			get
			{
				return name.Length > 0;
			}
		}

		/// <summary>
		/// Matches when the name equals the template's name or that of any ancestor; a style with
		/// an empty name never matches.
		/// </summary>
		public virtual bool paragraphStyleIsSimular(AjFontTemplate pt) 
		{
			if (this.Valid) 
			{
				for (AjFontTemplate parentTemplate = pt; parentTemplate != null; parentTemplate = parentTemplate.parentTemplate) 
				{
					if (this.name.Equals(parentTemplate.Name)) 
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
