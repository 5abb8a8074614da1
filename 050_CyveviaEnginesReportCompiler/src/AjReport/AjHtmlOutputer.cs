/*
 * Renders an AjBook into an XHTML file with inline XBRL markup. outputReport writes the XML
 * declaration and the html root, then the head (title, meta data, and a style sheet built from
 * every paragraph template and span found in the book), then the body, where each page becomes a
 * div holding its paragraphs, tabbed lines, tables, images and XBRL fields. All text goes through
 * write and writeLn, which share a running indent and line length, to whatever writer os currently
 * is; XBRL sections, tuples and the body helper swap os and later restore it. Open XBRL sections
 * are kept on sectionStack and wrapped around each piece of text, and continuation ids are chained
 * per context reference. After the file is closed it is reloaded, and continuedAt attributes whose
 * ids were never used are stripped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Security;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    /// <summary>
    /// Writes an AjReport book to an XHTML file with inline XBRL tagging.
    /// </summary>
    public class AjHtmlOutputer : AjOutputerInterface
    {
        /// <summary>
        /// Shared by every instance because it is static. When it is null, the output gets only the
        /// XHTML namespace, an empty title, no meta data and no ix:header block, and the
        /// continuedAt cleanup after writing is skipped.
        /// </summary>
        public static IXbrlDataApi DataAPI;

        /// <summary>
        /// Page currently being written. writeBody sets it for each page, and it is read for the
        /// first-page header and footer choice, for page numbers and for the table of contents.
        /// </summary>
        private AjPage document;
        /// <summary>
        /// Number of two-space units that write puts in front of a line; only writeLn with
        /// adjustIndent changes it.
        /// </summary>
        private int indent;
        /// <summary>
        /// True between writePageStart and writePageEnd, so a page's footer is written once and an
        /// open page is closed before a new header starts.
        /// </summary>
        private bool inPage;
        /// <summary>
        /// Set while page headers and footers are written; TextBegin and TextEnd then leave the
        /// XBRL sections untouched.
        /// </summary>
        private bool inHeaderFooter;
        /// <summary>
        /// Characters written since the last line break; write indents only when this is zero. It
        /// counts string characters, not encoded bytes.
        /// </summary>
        private int lineLength;
        /// <summary>
        /// Subtracted from page numbers in writePageNo. It starts from the constructor argument and
        /// is reset by pages that carry an explicit first page number.
        /// </summary>
        private int pageNumberOffset;
        /// <summary>
        /// Current output target. Sections, tuples and the body helper may replace it with another
        /// writer and later restore it, so every write reads this field instead of keeping its own
        /// copy.
        /// </summary>
        private BinaryWriter os;
        private PageSettings pageFormat;
        private int pageNumber;
        private AjReport report;
        /// <summary>
        /// Paragraph templates found in the book, unique by name. collectStyles fills it before the
        /// style sheet is written, and findStyle searches it to choose between a class and an
        /// inline style.
        /// </summary>
        private ArrayList styleList;
        /// <summary>
        /// Spans in the order collectStyles meets them; writeStyleSheet numbers them from 1, and
        /// handleSpan later refers to that number.
        /// </summary>
        private List<AjSpan> spanList;
        /// <summary>
        /// Key passed to every DataAPI call to select the data set for this report.
        /// </summary>
        private long wpDataId;
        private ArrayList currentHeader;
        /// <summary>
        /// When true, XBRL fields and sections get background colors by nesting depth and a title
        /// showing their tag and attributes.
        /// </summary>
        private bool highLightXBRL;
        /// <summary>
        /// Running counter handed by reference to the section helpers when continuation ids are
        /// assigned.
        /// </summary>
        private int continuationIdCounter;

        /// <summary>
        /// Wraps the stream in the BinaryWriter used for all output; it must run before anything is
        /// written.
        /// </summary>
        private void Init(Stream stream, long wpDataId, bool aHighLightXBRL, int aPageOffset)
        {
            this.wpDataId = wpDataId;
            highLightXBRL = aHighLightXBRL;
            os = new BinaryWriter(stream);
            pageNumberOffset = aPageOffset;
        }

        /// <summary>
        /// Usable text width in centimetres, used to place tab stops and to wrap tabbed lines.
        /// writeBody resets it for each page, and writeSection replaces it for the duration of a
        /// section.
        /// </summary>
        private double pageWidth = 19.0;

        /// <summary>
        /// Fallback fonts appended to a template's font-family in the style sheet classes, so a
        /// browser without the first font can use the second.
        /// </summary>
        private Dictionary<string, string> genericFontNames = new Dictionary<string, string>() { { "Arial Narrow", "Arial" } };

        /// <summary>
        /// XBRL sections that have been opened and not yet closed, innermost on top. Text written
        /// while the stack is not empty is wrapped so that every open section covers it.
        /// </summary>
        private Stack<AjXbrlSection> sectionStack = new Stack<AjXbrlSection>();

        /// <summary>
        /// Continuation ids referenced by written elements. After the file is closed, any
        /// continuedAt value not in this list is removed.
        /// </summary>
        private List<string> usedContinuationIdList = new List<string>();

        /// <summary>
        ///   Maps a context reference to the last continuation id written for it.
        ///</summary>
        private Dictionary<string, string> continuationContextRefs = new Dictionary<string, string>();

        /// <summary>
        /// Path kept so that the finished file can be reloaded for the continuation cleanup.
        /// </summary>
        private string outputFilename;

        public AjHtmlOutputer(string fileName, long wpDataId, bool aHighLightXBRL, int aPageOffset)
        {
            outputFilename = fileName;
            // FileMode.Create truncates an existing file or creates a new one. This object owns
            // the stream and closes it at the end of outputReport.
            FileStream stream = File.Open(fileName, FileMode.Create);
            Init(stream, wpDataId, aHighLightXBRL, aPageOffset);
        }

        private static string[] colors = new string[5] { "Yellow", "Fuchsia", "Lime", "Purple", "Cyan" };
        /// <summary>
        /// Current XBRL section nesting depth, raised when a section starts and lowered when it
        /// ends. It is static, so all instances share one count.
        /// </summary>
        private static int XbrlDeep = 0;

        /// <summary>
        /// Returns the highlight color for an XBRL nesting depth. Depths 0 to 3 take the first four
        /// table entries in order, so 0 gives Yellow and 2 gives Lime; any other depth, including a
        /// negative one, gives red.
        /// </summary>
        public static string getColor(int Index)
        {
            if (Index >= 0 && Index < 4)
            {
                return colors[Index];
            }
            else
            {
                return "red";
            }
        }

        /// <summary>
        /// Keeps the first template seen for each name; a later template with the same name is
        /// ignored, even if its settings differ.
        /// </summary>
        private void addStyle(AjParagraphTemplate style)
        {
            if (indexOfStyle(style.Name) < 0)
            {
                styleList.Add(style);
            }
        }

        private void collectStyles(AjCellData cell)
        {
            collectStyles(cell.CellData);
        }

        private void collectStyles(AjDocumentSection section)
        {
            collectStyles(section.Page);
        }

        /// <summary>
        /// Collects from the body and from all four header and footer lists, so templates used only
        /// in headers or footers still get a class.
        /// </summary>
        private void collectStyles(AjPage page)
        {
            collectStyles(page.Body);
            collectStyles(page.Footer);
            collectStyles(page.FooterFirstPage);
            collectStyles(page.Header);
            collectStyles(page.HeaderFirstPage);
        }

        private void collectStyles(AjParagraph p)
        {
            addStyle(p.pt);
        }

        private void collectStyles(AjRowData row)
        {
            collectStyles(row.CellDataListIterator);
        }

        private void collectStyles(AjTable table)
        {
            collectStyles(table.HeaderRowData);
            collectStyles(table.BodyRowData);
        }

        /// <summary>
        /// Table of contents entries are styled by their format styles, so each of those templates
        /// is registered as well.
        /// </summary>
        private void collectStyles(AjTableOfContent toc)
        {
            for (int i = 0; i < toc.formatStylesSize(); i++)
            {
                addStyle((AjParagraphTemplate)toc.getFormatStyle(i).style);
            }
        }

        private void collectStyles(ArrayList list)
        {
            if (list != null)
            {
                collectStyles(list.GetEnumerator());
            }
        }

        /// <summary>
        /// Walks a mixed list and dispatches on the runtime type, recursing through sections,
        /// tables, rows and cells. Spans are not styles: they are appended to spanList, which fixes
        /// each span's place in document order. Other types are ignored.
        /// </summary>
        private void collectStyles(IEnumerator iterator)
        {
            while (iterator.MoveNext())
            {
                object obj2 = iterator.Current;
                if (obj2 is AjParagraph)
                {
                    collectStyles((AjParagraph)obj2);
                }
                else if (obj2 is AjDocumentSection)
                {
                    collectStyles((AjDocumentSection)obj2);
                }
                else if (obj2 is AjTable)
                {
                    collectStyles((AjTable)obj2);
                }
                else if (obj2 is AjRowData)
                {
                    collectStyles((AjRowData)obj2);
                }
                else if (obj2 is AjCellData)
                {
                    collectStyles((AjCellData)obj2);
                }
                else if (obj2 is AjTableOfContent)
                {
                    collectStyles((AjTableOfContent)obj2);
                }
                else if (obj2 is AjSpan)
                {
                    spanList.Add((AjSpan)obj2);
                }
            }
        }

        /// <summary>
        /// Every color is written as #000000, whatever the argument.
        /// </summary>
        private string colorToHex(Color color)
        {
            return "#000000";
        }

        private void decIndent()
        {
            indent--;
        }

        private AjParagraphTemplate findStyle(string name)
        {
            int index = indexOfStyle(name);
            if (index >= 0)
            {
                return getStyle(index);
            }
            return null;
        }

        private AjParagraphTemplate getStyle(int index)
        {
            return (AjParagraphTemplate)styleList[index];
        }

        private void incIndent()
        {
            indent++;
        }

        /// <summary>
        /// Linear search that compares names exactly, case included; it returns -1 when no template
        /// has that name.
        /// </summary>
        private int indexOfStyle(string name)
        {
            for (int i = 0; i < styleList.Count; i++)
            {
                if (getStyle(i).Name.Equals(name))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Entry point. It resets the style and span lists, then writes the whole document into the
        /// stream opened by the constructor. The stream is flushed and closed even when writing
        /// throws. The continuation cleanup runs only after a successful write, because it reloads
        /// the closed file from disk.
        /// </summary>
        public void outputReport(AjBook book)
        {
            styleList = new ArrayList();
            spanList = new List<AjSpan>();

            try
            {
                // The declaration names UTF-8, which matches how write encodes every string.
                writeLn("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");

                string xbrlNamespace = null;
                if (DataAPI != null)
                {
                    xbrlNamespace = DataAPI.getXBRLNamespace(wpDataId);
                }

                // The namespace text from DataAPI is appended as further attributes of the html
                // element, after the XHTML default namespace, so it has to consist of complete
                // xmlns declarations.
                if (!string.IsNullOrEmpty(xbrlNamespace))
                {
                    xbrlNamespace = "xmlns=\"http://www.w3.org/1999/xhtml\" " + xbrlNamespace;
                }
                else
                {
                    xbrlNamespace = "xmlns=\"http://www.w3.org/1999/xhtml\"";
                }

                writeLn("<html " + xbrlNamespace + ">");
                writeHeader(book);
                writeBody(book);
                writeLn("</html>");
            }
            finally
            {
                os.Flush();
                os.Close();
                os = null;
            }

            // The file must already be closed at this point, because the cleanup reopens it by
            // path, parses it and overwrites it.
            if (DataAPI != null)
            {
                RemoveUnusedContinuationId();
            }
        }

        public void outputReport(AjPrintable printable, PageSettings pageFormat)
        {
        }

        /// <summary>
        /// Remove unused continuedAt att since all ids are accumulated from the data base first
        /// and may as of this time not be fully used. Doing a recursive search from the document root 
        /// to check which ids that are in use.
        /// </summary>
        private void RemoveUnusedContinuationId(XmlNode parent)
        {
            // Recursive walk over the whole tree. An element keeps continuedAt only if its value
            // was recorded in usedContinuationIdList. The walk then visits every child; text nodes
            // fail the XmlElement cast and only have their (empty) child lists walked.
            XmlElement element = parent as XmlElement;

            if (element != null && element.HasAttribute("continuedAt"))
            {
                string id = element.GetAttribute("continuedAt");

                if (usedContinuationIdList.IndexOf(id) == -1)
                {
                    element.RemoveAttribute("continuedAt");
                }
            }

            foreach (var child in parent.ChildNodes)
            {
                RemoveUnusedContinuationId(child as XmlNode);
            }
        }

        private void RemoveUnusedContinuationId()
        {
            XmlDocument doc = new XmlDocument();
            // External resolution is turned off and whitespace is preserved, so whitespace written
            // between and inside elements is kept when the document is saved again.
            doc.XmlResolver = null;
            doc.PreserveWhitespace = true;
            doc.Load(outputFilename);

            RemoveUnusedContinuationId(doc.DocumentElement);

            // Saved as UTF-8 without a byte order mark, matching the encoding named in the XML
            // declaration.
            using (TextWriter writer = new StreamWriter(outputFilename, false, new System.Text.UTF8Encoding(false)))
            {
                doc.Save(writer);
            }
        }

        public bool splitReportBeforeOutput()
        {
            return true;
        }

        /// <summary>
        /// Writes the text as UTF-8 with no indentation. It is used inside inline XBRL markup,
        /// where added spaces would become part of the content. lineLength still grows, so a
        /// following write on the same line is not indented either.
        /// </summary>
        private void writeNoIndent(string s, BinaryWriter otherWriter = null)
        {
            if (otherWriter != null)
            {
                otherWriter.Write(System.Text.Encoding.UTF8.GetBytes(s));
            }
            else
            {
                os.Write(System.Text.Encoding.UTF8.GetBytes(s));
            }
            lineLength += s.Length;
        }

        /// <summary>
        /// Only the first write on a line is indented. With indent 3 and lineLength 0, "&lt;tr&gt;"
        /// is written as six spaces followed by "&lt;tr&gt;". The text goes to otherWriter when one
        /// is given and to os otherwise; lineLength also counts the inserted spaces.
        /// </summary>
        private void write(string s, BinaryWriter otherWriter = null)
        {
            StringBuilder builder = new StringBuilder(s);
            if (lineLength == 0)
            {
                builder.Insert(0, "  ", indent);
            }
            if (otherWriter != null)
            {
                otherWriter.Write(System.Text.Encoding.UTF8.GetBytes(builder.ToString()));
            }
            else
            {
                os.Write(System.Text.Encoding.UTF8.GetBytes(builder.ToString()));
            }
            lineLength += builder.Length;
        }

        /// <summary>
        /// Writes each page as a div, and then, when DataAPI is set, a hidden div holding the
        /// ix:header. Page content goes to the writer that PushWriter returns, while the header is
        /// written to helper.OldWriter. PopWriter then restores os before the closing body tag.
        /// </summary>
        private void writeBody(AjBook book)
        {
            AjOutputWriteHelper helper = null;
            writeLn("<body style=\"margin: 0; padding: 0\">", true);

            if (DataAPI != null)
            {
                helper = new AjOutputWriteHelper();
                os = helper.PushWriter(os);
            }

            for (int i = 0; i < book.getNumberOfPages(); i++)
            {
                document = (AjPage)book.getPrintable(i);
                report = document.ParentReport;
                pageFormat = book.getPageFormat(i);;

                // A page with an explicit first page number restarts the count. With
                // FirstPagenumber 3 the offset becomes 2, so writePageNo shows a page whose pageNo
                // is 5 as 3.
                if (document.FirstPagenumber >= 0)
                {
                    pageNumber = 0;
                    pageNumberOffset = document.FirstPagenumber - 1;
                }

                // The class ar-pageN ties the div to the per-page rules from
                // writeStyleSheetForMedias, which use the same index. Every page after the first
                // also gets a page break before it when printed.
                if (i == 0)
                {
                    writeLn("<div class=\"ar-page" + i + "\">", true);
                }
                else
                {
                    writeLn("<div class=\"pagebreak_before ar-page" + i + "\">", true);
                }

                // A page whose body begins with a document section takes its width from that
                // section's page width minus both margins. Any other page takes its width from the
                // printable area of its page format, converted through AjPaperSize. On the section
                // path the body is written directly, and writeSection then writes the headers and
                // footers of each section's own page.
                if (document.Body.Count > 0 && document.Body[0] is AjDocumentSection)
                {
                    AjDocumentSection section = (AjDocumentSection)document.Body[0];
                    pageWidth = section.PageWidthCm - section.PageLeftMarginCm - section.PageRightMarginCm;
                    writeElements(document.Body);
                }
                else
                {
                    pageWidth = AjPaperSize.getCmFromInch(pageFormat.PrintableArea.Width) / 100.0;
                    writePage(document);
                }

                writeLn("</div>", true);
            }

            if (DataAPI != null)
            {
                writeLn("<div style=\"display:none\">", true, helper.OldWriter);
                writeLn("<ix:header>", true, helper.OldWriter);

                // Hidden facts arrive as an XML string, and each element child becomes one field.
                // The attr attribute gives the XBRL attributes and the inner text gives the value;
                // the mere presence of num or cont sets the two flags. The fields are written with
                // hiddenField true, so they get no style or title.
                string infoFields = DataAPI.getXbrlHiddenFields(wpDataId);
                if (!string.IsNullOrEmpty(infoFields))
                {
                    writeLn("<ix:hidden>", true, helper.OldWriter);
                    XmlDocument infoFieldsDoc = new XmlDocument();
                    infoFieldsDoc.XmlResolver = null;
                    infoFieldsDoc.LoadXml(infoFields);
                    foreach (var child in infoFieldsDoc.DocumentElement.ChildNodes)
                    {
                        if (child is XmlElement)
                        {
                            AjXbrlField field = new AjXbrlField(((XmlElement)child).GetAttribute("attr"), ((XmlElement)child).InnerText, ((XmlElement)child).HasAttribute("num"), ((XmlElement)child).HasAttribute("cont"), null, null, null);
                            writeXbrlField(field, 0, helper.OldWriter, true);
                            writeLn("", false, helper.OldWriter);
                        }
                    }
                    writeLn("</ix:hidden>", true, helper.OldWriter);
                }
                
                string references = DataAPI.getXbrlReferences(wpDataId);
                if (!string.IsNullOrEmpty(references))
                {
                    writeLn("<ix:references>", true, helper.OldWriter);
                    // References and resources each arrive as one string with entries separated by
                    // ';'. Each entry is written unescaped on its own line, so it has to be
                    // finished markup.
                    string[] refRows = references.Split(';');
                    foreach (string row in refRows)
                    {
                        writeLn(row, helper.OldWriter);
                    }
                    writeLn("</ix:references>", true, helper.OldWriter);
                }

                string resources = DataAPI.getXbrlResources(wpDataId);
                if (!string.IsNullOrEmpty(resources))
                {
                    writeLn("<ix:resources>", true, helper.OldWriter);
                    string[] refRows = resources.Split(';');
                    foreach (string row in refRows)
                    {
                        writeLn(row, helper.OldWriter);
                    }
                    writeLn("</ix:resources>", true, helper.OldWriter);
                }

                writeLn("</ix:header>", true, helper.OldWriter);
                writeLn("</div>", true, helper.OldWriter);

                os = helper.PopWriter(os);
            }

            writeLn("</body>", true);
        }

        private void writeBookmark(AjBookmark bookmark)
        {
        }

        /// <summary>
        /// Writes a list of body objects by their runtime type. A null list writes nothing, and
        /// objects of any other type are skipped. Top-level XBRL fields are written with a line
        /// height of 0.
        /// </summary>
        private void writeElements(ArrayList paragraphList)
        {
            if (paragraphList != null)
            {
                IEnumerator iterator = paragraphList.GetEnumerator();
                Object obj = null;
                while (iterator.MoveNext())
                {
                    obj = iterator.Current;
                    if (obj is AjParagraph)
                    {
                        writeParagraph((AjParagraph)obj, null, false, false);
                    }
                    else if (obj is AjTable)
                    {
                        writeTable((AjTable)obj);
                    }
                    else if (obj is AjImage)
                    {
                        writeImage((AjImage)obj, null);
                    }
                    else if (obj is AjDocumentSection)
                    {
                        writeSection((AjDocumentSection)obj);
                    }
                    else if (obj is AjBookmark)
                    {
                        writeBookmark((AjBookmark)obj);
                    }
                    else if (obj is AjTableOfContent)
                    {
                        writeTableOfContent((AjTableOfContent)obj);
                    }
                    else if (obj is AjXbrlField)
                    {
                        writeXbrlField((AjXbrlField)obj, 0, null, false);
                    }
                    else if (obj is AjXbrlSection)
                    {
                        writeXbrlSection((AjXbrlSection)obj);
                    }
                    else if (obj is AjXbrlTuple)
                    {
                        handleXbrlTuple((AjXbrlTuple)obj);
                    }
                    else if (obj is AjSpan)
                    {
                        handleSpan((AjSpan)obj);
                    }
                }
            }
        }

        /// <summary>
        /// The title and the meta values are escaped. Meta data is read by index from 0 until
        /// DataAPI returns an empty name, and the value returned together with that empty name is
        /// not written. The style sheet comes last because it also collects the styles and numbers
        /// the spans before the body is written.
        /// </summary>
        private void writeHeader(AjBook book)
        {
            writeLn("<head>", true);
            write("<title>");
            writeEscapedText((DataAPI != null) ? DataAPI.getDocumentTitle(wpDataId) : "");
            writeLn("</title>");

            if (DataAPI != null)
            {
                long metaDataCount = 0;
                while (true)
                {
                    string metaName;
                    string metaValue = DataAPI.getMetaData(wpDataId, metaDataCount, out metaName);
                    if (string.IsNullOrEmpty(metaName))
                    {
                        break;
                    }
                    write("<meta name=\"");
                    writeEscapedText(metaName);
                    write("\" content=\"");
                    writeEscapedText(metaValue);
                    writeLn("\"/>");

                    ++metaDataCount;
                }
            }

            writeStyleSheet(book);
            writeLn("</head>", true);
        }

        /// <summary>
        /// Images are embedded as data URIs and sized in centimetres from the image's own
        /// dimensions; the alt text is left empty.
        /// </summary>
        private void writeImage(AjImage image, AjTable currentTable)
        {
            write("<img ");
            write("alt=\"\" ");
            write("style=\"width: " + ConvertToString(image.XCm) + "cm; " + "height: " + ConvertToString(image.YCm) + "cm\" ");
            write("src=\"");
            writeImageData(image.ImageFileType, image.ImageAsStream);
            write("\"></img>");
        }

        /// <summary>
        /// An image character of type IMAGE_IMAGE becomes an embedded image at its goal size. Any
        /// other type becomes a span in the image's font and size whose text is the integer value
        /// of AsciiCharRepr.
        /// </summary>
        private void writeImageChar(AjImageChar image)
        {
            if (image.ImageType == AjImageChar.IMAGE_IMAGE)
            {
                write("<img ");
                write("alt=\"\" ");
                write("style=\"width: " + ConvertToString(image.goalWidthCM) + "cm; " + "height: " + ConvertToString(image.goalHeightCM) + "cm\" ");
                write("src=\"");
                writeImageData(image.ImageFileType, image.ImageAsStream);
                write("\"></img>");
            }
            else
            {
                write("<span style=\"" + "font-family: " + image.FontName + "; " + "font-size: " + ConvertToString((double)image.FontSize) + "pt" + "\">");
                write(ConvertToString((int)image.AsciiCharRepr));
                write("</span>");
            }
        }

        /// <summary>
        /// Builds a data URI. File type 1 is labelled jpg and any other type png. The stream is
        /// read byte by byte from its current position, Length bytes in all.
        /// </summary>
        private void writeImageData(int fileType, Stream inStream)
        {
            write("data:image/");

            if (fileType == 1)
            {
                write("jpg");
            }
            else
            {
                write("png");
            }

            write(";base64,");

            byte[] imageBytes = new byte[inStream.Length];
            for (int i = 0; i < imageBytes.Length; ++i)
            {
                imageBytes[i] = (byte)inStream.ReadByte();
            }

            // Base64 turns every 3 bytes into 4 characters, rounded up to a multiple of 4. For 10
            // bytes, 4/3 * 10 is 13.33, truncated to 13; 13 mod 4 is 1, so 3 is added and the
            // buffer holds 16 characters, which is the exact Base64 length.
            long bufferLength = (long)((4.0 / 3.0) * imageBytes.Length);
            if (bufferLength % 4 != 0)
            {
                bufferLength += (4 - (bufferLength % 4));
            }

            char[] charBuffer = new char[bufferLength];
            Convert.ToBase64CharArray(imageBytes, 0, imageBytes.Length, charBuffer, 0);
            // The characters go straight to os rather than through write, so otherWriter and
            // lineLength are bypassed and the BinaryWriter encodes the characters itself.
            os.Write(charBuffer);
        }

        /// <summary>
        /// Ends the line and resets lineLength, so the next write is indented again.
        /// </summary>
        private void writeLn(string s, BinaryWriter otherWriter = null)
        {
            write(s, otherWriter);

            write("\r\n", otherWriter);
            lineLength = 0;
        }

        /// <summary>
        /// With adjustIndent, a line starting with "&lt;/" or "}" is outdented before it is
        /// written, and any other line raises the indent by one level after it. At indent 2,
        /// "&lt;tr&gt;" is written at 2 and leaves the indent at 3; "&lt;/tr&gt;" then drops back
        /// to 2 and is written there. Lines passed without the flag leave the indent alone.
        /// </summary>
        private void writeLn(string s, bool adjustIndent, BinaryWriter otherWriter = null)
        {
            if (adjustIndent)
            {
                if (s.StartsWith("</") || s.StartsWith("}")) { decIndent(); }
            }

            writeLn(s, otherWriter);

            if (adjustIndent && !s.StartsWith("</") && !s.StartsWith("}")) { incIndent(); }
        }

        /// <summary>
        /// The header and footer are written with inHeaderFooter set, so their text is not wrapped
        /// by open XBRL sections; only body text takes part in the section tagging.
        /// </summary>
        private void writePage(AjPage page)
        {
            inHeaderFooter = true;
            writePageStart(page);
            inHeaderFooter = false;

            writeElements(page.Body);

            inHeaderFooter = true;
            writePageEnd(page);
            inHeaderFooter = false;
        }

        /// <summary>
        /// Writes the footer once per page. The first-page footer replaces the normal one only when
        /// the page asks for a different first page and the counter is at 1.
        /// </summary>
        private void writePageEnd(AjPage page)
        {
            if (inPage)
            {
                inPage = false;
                if (document.UseDifferentHeaderFooterOnFirstPage && pageNumber == 1)
                {
                    writeElements(page.FooterFirstPage);
                }
                else
                {
                    writeElements(page.Footer);
                }
            }
        }

        private void writePageNo(AjPageNo pageNo)
        {
            if (document != null)
            {
                pageNo.Page = document.pageNo - pageNumberOffset;
                pageNo.MaxPage = document.noOfPages - pageNumberOffset;
                write(pageNo.getText());
            }
        }

        private int GetMargin(double margin, int pageMargin)
        {
            int result = (int)Math.Round(margin * 10 - pageMargin * 25.4 / 100);

            result -= 10;

            if (result < 0) 
            {
                return 0;
            }
            return result;
        }
        
        /// <summary>
        /// An open page is closed first, so its footer comes before the new header. The page
        /// counter is advanced before the header is chosen, so the first page written after a
        /// restart in writeBody counts as 1.
        /// </summary>
        private void writePageStart(AjPage page)
        {
            if (inPage)
            {
                writePageEnd(page);
            }
            if (!inPage)
            {
                inPage = true;
                pageNumber++;
                currentHeader = page.Header;
                if (document.UseDifferentHeaderFooterOnFirstPage && pageNumber == 1)
                {
                    writeElements(page.HeaderFirstPage);
                }
                else
                {
                    writeElements(page.Header);
                }
            }
        }

        /// <summary>
        /// A template registered in styleList is referenced by its class name. Otherwise every
        /// paragraph setting is written inline, following the same rules as
        /// writeStyleSheetAttributes but packed into one style attribute.
        /// </summary>
        private void writeParagraphStart(AjParagraph p)
        {
            write("<p");
            AjParagraphTemplate style = findStyle(p.pt.Name);
            if (style != null)
            {
                write(" class=\"");
                writeStyleName(p.pt);
                write("\"");
            }
            else
            {
                String s = "";
                if (p.SpaceAbovePt != 0)
                {
                    s += "margin-top: " + ConvertToString(p.SpaceAbovePt) + "pt; ";
                }
                if (p.SpaceUnderPt != 0)
                {
                    s += "margin-bottom: " + ConvertToString(p.SpaceUnderPt) + "pt; ";
                }
                if (p.Justify == 0)
                {
                    s += "text-align: left; ";
                }
                else if (p.Justify == 1)
                {
                    s += "text-align: center; ";
                }
                else if (p.Justify == 2)
                {
                    s += "text-align: right; ";
                }
                else if (p.Justify == 3)
                {
                    s += "text-align: justify; ";
                }
                int leftIndentPt = AjPaperSize.getPtFromCm(p.IndentLeftCm);
                if (leftIndentPt != 0)
                {
                    s += "margin-left: " + ConvertToString(leftIndentPt) + "pt; ";
                }
                int special = AjPaperSize.getPtFromCm(p.IndentSpecialCm);
                if (special != 0)
                {
                    s += "text-indent: " + ConvertToString(special) + "pt; ";
                }
                if (p.IndentRightCm != 0)
                {
                    s += "margin-right: " + ConvertToString(p.IndentRightCm) + "cm; ";
                }
                // Exact spacing is taken as points. Otherwise RowSpace is a multiple of the line:
                // above 1.9 it becomes 200%, above 1.4 it becomes 150%, and 1.4 or less adds no
                // rule. A RowSpace of 1.5 gives 150%.
                if (p.UseExactRowSpace)
                {
                    s += "line-height: " + ConvertToString(p.RowSpace) + "pt; ";
                }
                else if (p.RowSpace > 1.9)
                {
                    s += "line-height: 200%; ";
                }
                else if (p.RowSpace > 1.4)
                {
                    s += "line-height: 150%; ";
                }
                s += "font-family: " + p.FontName + "; ";
                s += "font-size: " + ConvertToString(p.FontSize) + "pt; ";
                if (p.SubScript.Value)
                {
                    s += "vertical-align: sub; ";
                }
                else if (p.SuperScript.Value)
                {
                    s += "vertical-align: super; ";
                }
                if (p.Bold.Value) { s += "font-weight: bold; "; }
                if (p.Italic.Value) { s += "font-style: italic; "; }
                if (p.Strikethrough.Value)
                {
                    s += "text-decoration: line-through; ";
                }
                else
                {
                    AjFontTemplate.FontState underlined = p.Underlined;
                    if (underlined.Used && underlined.IntValue != AjFontTemplate.UNDERLINED_NOT_USED)
                    {
                        s += "text-decoration: underline; ";
                    }
                }
                s += "color: " + colorToHex(p.FontColor) + "; ";
                if (p.UseBgColor) { s += "background-color: " + colorToHex(p.BgColor) + "; "; }
                // Each declaration ends in "; ", so the last two characters are cut to leave no
                // trailing separator.
                if (s.Length > 0)
                {
                    s = s.Substring(0, s.Length - 2);
                }
                if (s.Length > 0)
                {
                    write(" style=\"" + s + "\"");
                }
            }
            write(">");
        }
        
        /// <summary>
        /// Closes an open paragraph and clears both flags. When the last item was a line break a
        /// second break is added, because a single trailing break at the end of a block does not
        /// show as an empty line in browsers.
        /// </summary>
        private void writeParagraphEnd(ref bool paragraphStartWritten, ref bool linebreakLastWritten)
        {
            if (paragraphStartWritten)
            {
                if (linebreakLastWritten)
                {
                    write("<br />");
                }
                writeLn("</p>");
            }

            paragraphStartWritten = false;
            linebreakLastWritten = false;
        }

        /// <summary>
        /// Lines containing a tab become a table of their own and end any open paragraph. Other
        /// lines share one p element, separated by &lt;br /&gt;. nonBreakingSpace stays true only
        /// while everything written is blank text; in that case a no-break space is added so the
        /// paragraph keeps its height.
        /// </summary>
        private void writeParagraph(AjParagraph p, AjTable currentTable, bool firstObj, bool firstInList)
        {
            bool nonBreakingSpace = true;
            IEnumerator iterator = p.RowIterator;

            bool paragraphStartWritten = false;
            bool linebreakLastWritten = false;

            while (iterator.MoveNext())
            {
                AjLine line = (AjLine)iterator.Current;
                if (line.containsTab())
                {
                    writeParagraphEnd(ref paragraphStartWritten, ref linebreakLastWritten);

                    writeTabbedLine(line);

                    nonBreakingSpace = false;
                }
                else
                {
                    IEnumerator lineIterator = line.GetPrintSplitLinesEnumerator();
                    if (!paragraphStartWritten)
                    {
                        paragraphStartWritten = true;
                        linebreakLastWritten = false;
                        writeParagraphStart(p);
                    }
                    else
                    {
                        // Each later line without a tab in the same paragraph is joined to the
                        // previous one by a break.
                        write("<br />");
                        linebreakLastWritten = true;
                    }

                    while (lineIterator.MoveNext())
                    {
                        // Any written object cancels the pending break flag, and a soft line break
                        // sets it again.
                        linebreakLastWritten = false;

                        Object obj = lineIterator.Current;
                        // The print line supplies the line height used for the text and XBRL
                        // fields of this line.
                        AjPrnLine prnLine = ((AjPrnObjectEnumerator)lineIterator).CurrentPrnLine;
                        if (obj is AjPrnSoftLinebreak)
                        {
                            write("<br />");
                            linebreakLastWritten = true;
                        }
                        else if (obj is AjTOCIndexField)
                        {
                            writeTableOfContentIndexField((AjTOCIndexField)obj);
                        }
                        else if (obj is AjTOCPageNumberField)
                        {
                            UpdateTableOfContentPagenumberField((AjTOCPageNumberField)obj);
                            writeText((AjText)obj, prnLine.lineHeight);
                        }
                        else if (obj is AjImageChar)
                        {
                            writeImageChar((AjImageChar)obj);
                            nonBreakingSpace = false;
                        }
                        else if (obj is AjBookmark)
                        {
                            writeBookmark((AjBookmark)obj);
                        }
                        else if (obj is AjPageNo)
                        {
                            writePageNo((AjPageNo)obj);
                        }
                        else if (obj is AjText)
                        {
                            writeText((AjText)obj, prnLine.lineHeight);

                            // Only text made of nothing but spaces keeps the flag. "   " keeps it
                            // true, while " a " clears it for the rest of the paragraph.
                            if (nonBreakingSpace)
                            {
                                nonBreakingSpace = string.IsNullOrEmpty(((AjText)obj).getText().Replace(" ", ""));
                            }
                        }
                        else if (obj is AjXbrlField)
                        {
                            writeXbrlField((AjXbrlField)obj, prnLine.lineHeight, null, false);
                            nonBreakingSpace = false;
                        }
                        else if (obj is AjXbrlSection)
                        {
                            writeXbrlSection((AjXbrlSection)obj);
                            nonBreakingSpace = false;
                        }
                        else if (obj is AjXbrlTuple)
                        {
                            handleXbrlTuple((AjXbrlTuple)obj);
                        }
                    }
                }
            }
            
            // U+00A0 keeps an otherwise empty paragraph from collapsing to zero height.
            if (nonBreakingSpace)
            {
                write(Convert.ToChar(0xA0).ToString());
            }

            writeParagraphEnd(ref paragraphStartWritten, ref linebreakLastWritten);
        }

        /// <summary>
        /// The report settings and the page width are switched to this section's values while its
        /// page is written and restored afterwards, so output after the section sees the outer
        /// values again. Margins below 1 cm count as 1 cm: a 21 cm page with margins of 0.5 and 2.5
        /// cm gives 21 - 1 - 2.5 = 17.5 cm.
        /// </summary>
        private void writeSection(AjDocumentSection section)
        {
            HtmlReportSettings oldSettings = HtmlReportSettings.GetReportSettings(section.Page.ParentReport);
            HtmlReportSettings.CopyReportSettingsFromSection(section.Page.ParentReport, section);
            double oldPageWidth = pageWidth;
            pageWidth = section.PageWidthCm - (section.PageLeftMarginCm<1.0 ? 1.0 : section.PageLeftMarginCm)
                - (section.PageRightMarginCm<1.0 ? 1.0 : section.PageRightMarginCm);
            writePage(section.Page);
            pageWidth = oldPageWidth;
            HtmlReportSettings.RevertReportSettings(section.Page.ParentReport, oldSettings);
        }

        /// <summary>
        /// A class name is the lowercased template name with every character outside a-z and 0-9
        /// dropped, so "Heading 1" becomes heading1. The style sheet and every class attribute both
        /// use this method, so the names match.
        /// </summary>
        private void writeStyleName(AjBaseTemplate style)
        {
            String s = style.Name.ToLower();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if ("abcdefghijklmnopqrstuvwxyz0123456789".IndexOf(s[i]) >= 0)
                {
                    sb.Append(s[i]);
                }
            }
            write(sb.ToString());
        }


        /// <summary>
        /// Writes per-page rules keyed by page index. On screen each page gets a small margin, its
        /// print margins as padding, a border, a shadow and a maximum width equal to the paper
        /// width minus the left and right margins. In print the margin is zero and the left and top
        /// padding shrink by 1 cm but never go below zero: a 2.5 cm margin gives 1.5 cm and a 0.6
        /// cm margin gives 0. Pages without a page format get no rule.
        /// </summary>
        private void writeStyleSheetForMedias(AjBook book)
        {
            if (book != null)
            {
                writeLn("@media screen");
                writeLn("{", true);
                for (int i = 0; i < book.getNumberOfPages(); i++)
                {
                    PageSettings pageFormat = book.getPageFormat(i);
                    if (pageFormat != null)
                    {
                        writeLn(".ar-page" + i);
                        writeLn("{", true);
                        writeLn("margin: 10px;");
                        writeLn(string.Format("padding-left: {0}cm;", ConvertToString(AjPaperSize.getCmFromDpi(pageFormat.Margins.Left))));
                        writeLn(string.Format("padding-top: {0}cm;", ConvertToString(AjPaperSize.getCmFromDpi(pageFormat.Margins.Top))));
                        writeLn(string.Format("padding-right: {0}cm;", ConvertToString(AjPaperSize.getCmFromDpi(pageFormat.Margins.Right))));
                        writeLn(string.Format("padding-bottom: {0}cm;", ConvertToString(AjPaperSize.getCmFromDpi(pageFormat.Margins.Bottom))));
                        writeLn("border: 1px solid rgb(240, 240, 240);");
                        writeLn("border-image: none;");
                        writeLn("line-height: 1.2;");
                        // PaperSize is given in hundredths of an inch and the margins in their own
                        // unit; both are converted to centimetres before subtracting.
                        writeLn("max-width: "
                            + ConvertToString(AjPaperSize.getCmFromHundredsOfInch(pageFormat.PaperSize.Width) 
                            - AjPaperSize.getCmFromDpi(pageFormat.Margins.Left)
                            - AjPaperSize.getCmFromDpi(pageFormat.Margins.Right)) 
                            + "cm; ");
                        writeLn("box-shadow: 0.25em 0.25em 0.3em #999;");
                        writeLn("}", true);
                    }
                }
                writeLn("}", true);

                writeLn("@media print");
                writeLn("{", true);
                for (int i = 0; i < book.getNumberOfPages(); i++)
                {
                    PageSettings pageFormat = book.getPageFormat(i);
                    if (pageFormat != null)
                    {
                        writeLn(".ar-page" + i);
                        writeLn("{", true);
                        writeLn("margin: 0px;");
                        writeLn(string.Format("padding-left: {0}cm;", ConvertToString(Math.Max(AjPaperSize.getCmFromDpi(pageFormat.Margins.Left) - 1.0, 0))));
                        writeLn(string.Format("padding-top: {0}cm;", ConvertToString(Math.Max(AjPaperSize.getCmFromDpi(pageFormat.Margins.Top) - 1.0, 0))));
                        writeLn("}", true);
                    }
                }
                writeLn("}", true);
            }
        }
        
        /// <summary>
        /// Gathers templates from every page, or from the current page when there is no book. The
        /// style block, page rules included, is written only when at least one template was found.
        /// </summary>
        private void writeStyleSheet(AjBook book)
        {
            if (book != null)                
            {
                for (int i = 0; i < book.getNumberOfPages(); i++)
                {
                    collectStyles((AjPage)book.getPrintable(i));
                }
            }
            else
            {
                collectStyles(document);
            }

            if (styleList.Count > 0)
            {
                writeLn("<style type=\"text/css\">", true);

                writeLn("html");
                writeLn("{", true);
                writeLn("height: 100%;");
                writeLn("}", true);


                writeStyleSheetForMedias(book);

                writeLn(".pagebreak_before");
                writeLn("{", true);
                writeLn("page-break-before: always;");
                writeLn("}", true);

                writeLn("p");
                writeLn("{", true);
                writeLn("margin-top: 0pt;");
                writeLn("margin-bottom: 0pt;");
                writeLn("}", true);

                writeLn("table");
                writeLn("{", true);
                writeLn("margin-left: -2px;");
                writeLn("margin-top: 0pt;");
                writeLn("margin-bottom: 0pt;");
                writeLn("}", true);

                writeLn(".tab");
                writeLn("{", true);
                writeLn("border: 0px;");
                writeLn("border-spacing: 0px;");
                writeLn("padding: 0px;");
                writeLn("margin-left: -3px;");
                writeLn("}", true);

                for (int i = 0; i < styleList.Count; i++)
                {
                    AjParagraphTemplate style = getStyle(i);
                    
                    write(".");
                    writeStyleName(style);
                    writeLn(""); 
                    writeLn("{", true);
                    writeStyleSheetAttributes(style);
                    writeLn("}", true);
                }

                // Span ids are assigned here, counting from 1 in collection order. handleSpan
                // later writes the same class name, so this has to run before the body. Each span
                // class is a block with the span's height in centimetres.
                for (int i = 0; i < spanList.Count; i++)
                {
                    AjSpan span = spanList[i];
                    span.Id = i + 1;

                    writeLn("." + GetSpanStyle(span));
                    writeLn("{", true);
                    writeLn("display: block;");
                    writeLn("width: 100px;");
                    writeLn("height: " + ConvertToString(span.SpanCm) + "cm;");
                    writeLn("}", true);
                }

                writeLn("</style>", true);
            }
        }

        /// <summary>
        /// Class name for a span, built from the id set in writeStyleSheet; id 3 gives spanheight3.
        /// </summary>
        private string GetSpanStyle(AjSpan span)
        {
           return "spanheight" + span.Id;
        }

        /// <summary>
        /// Writes a template's settings as one declaration per line inside its class rule. Unlike
        /// the inline form, the font family is followed by any generic fallback from
        /// genericFontNames.
        /// </summary>
        private void writeStyleSheetAttributes(AjParagraphTemplate style)
        {
            writeLn("margin-top: " + ConvertToString(style.SpaceAbovePt) + "pt;");
            writeLn("margin-bottom: " + ConvertToString(style.SpaceUnderPt) + "pt;");
            write("text-align: ");
            if (style.Justify == 0)
            {
                writeLn("left;");
            }
            else if (style.Justify == 1)
            {
                writeLn("center;");
            }
            else if (style.Justify == 2)
            {
                writeLn("right;");
            }
            else if (style.Justify == 3)
            {
                writeLn("justify;");
            }
            int leftIndentPt = AjPaperSize.getPtFromCm(style.IndentLeftCm);
            if (leftIndentPt != 0)
            {
                writeLn("margin-left: " + ConvertToString(leftIndentPt) + "pt;");
            }
            int special = AjPaperSize.getPtFromCm(style.IndentSpecialCm);
            if (special != 0)
            {
                writeLn("text-indent: " + ConvertToString(special) + "pt;");
            }
            if (style.IndentRightCm != 0)
            {
                writeLn("margin-right: " + ConvertToString(style.IndentRightCm) + "cm;");
            }
            if (style.UseExactRowSpace)
            {
                writeLn("line-height: " + ConvertToString(style.RowSpace) + "pt;");
            }
            else if (style.RowSpace > 1.9)
            {
                writeLn("line-height: 200%;");
            }
            else if (style.RowSpace > 1.4)
            {
                writeLn("line-height: 150%;");
            }
            writeLn("font-family: " + style.FontName + getGenericFontNames(style.FontName) + ";");
            writeLn("font-size: " + ConvertToString(style.FontSize) + "pt;");
            if (style.SubScript.Value)
            {
                writeLn("vertical-align: sub;");
            }
            else if (style.SuperScript.Value)
            {
                writeLn("vertical-align: super;");
            }
            if (style.Bold.Value) { writeLn("font-weight: bold;"); }
            if (style.Italic.Value) { writeLn("font-style: italic;"); }
            if (style.Strikethrough.Value)
            {
                writeLn("text-decoration: line-through;");
            }
            else
            {
                AjFontTemplate.FontState underlined = style.Underlined;
                if (underlined.Used && underlined.IntValue != AjFontTemplate.UNDERLINED_NOT_USED)
                {
                    writeLn("text-decoration: underline;");
                }
            }
            writeLn("color: " + colorToHex(style.FontColor) + ";");
            if (style.UseBgColor)
            {
                writeLn("background-color: " + colorToHex(style.BgColor) + ";");
            }
        }

        /// <summary>
        /// Returns ", Arial" for "Arial Narrow", so the rule reads "Arial Narrow, Arial"; any other
        /// font adds nothing.
        /// </summary>
        private string getGenericFontNames(string fontName)
        {
            string ret;
            if (genericFontNames.TryGetValue(fontName, out ret))
            {
                return ", " + ret;
            }

            return "";
        }
        
        /// <summary>
        /// Lays out a line with tabs as HTML tables, because HTML has no tab stops. It builds the
        /// list of stops, cuts the line into segments at each tab, and places each segment by the
        /// stop that precedes it. Each row of segments is then written as a table whose cells and
        /// spacer cells reproduce the horizontal positions.
        /// </summary>
        private void writeTabbedLine(AjLine line)
        {
            AjParagraph p = line.parent;

            IEnumerator iterator = line.GetEnumerator();
            Object obj;
            while (iterator.MoveNext())
            {
                obj = iterator.Current;
                // Only the first bookmark of kind 0 is handled, and it is handled before the
                // table.
                if ((obj is AjBookmark) && (((AjBookmark)obj).Kind == 0))
                {
                    writeBookmark((AjBookmark)obj);
                    break;
                }
            }

            // Explicit stops come from the paragraph, converted to points and rounded up. Each
            // AjHtmlTabStop is constructed with tabStops, which is later read back as the list of
            // stops. lastStop ends as the position of the last explicit stop.
            ArrayList tabStops = new ArrayList();
            int lastStop = 0;
            iterator = p.TabIterator;
            while (iterator.MoveNext())
            {
                AjTabDefinition td = (AjTabDefinition)iterator.Current;
                lastStop = (int)Math.Round(Math.Ceiling((double)AjPaperSize.getPtFromCm(td.PositionCm)));
                new AjHtmlTabStop(tabStops, lastStop, td.TabType);
            }
            int oldLastStop = lastStop;

            // The default tab stops will be intrepreted as an extra mark tab stop 
            // at the text margin.
            lastStop = 0;
            // Default stops fall at every DefaultTabSpaceCm up to the page width, but they are
            // added only past the last explicit stop. With explicit stops ending at 100 pt and a
            // default spacing of 36 pt, defaults fall at 108, 144, 180 and so on. The width check
            // comes before the increment, so the last default can lie up to one spacing past the
            // page width.
            while (lastStop < AjPaperSize.getPtFromCm(pageWidth))
            {
                lastStop += AjPaperSize.getPtFromCm(report.DefaultTabSpaceCm);
                if (lastStop > oldLastStop)
                {
                    new AjHtmlTabStop(tabStops, lastStop, 0);
                }
            }

            // Text before the first tab forms the first segment, and each tab starts a new one. A
            // soft line break also starts a new segment, marked to begin a new row.
            // AjHtmlTabContent is constructed with tabLines, in the same way as the tab stops.
            ArrayList tabLines = new ArrayList();
            AjHtmlTabContent currentTabLine = new AjHtmlTabContent(tabLines, p);
            IEnumerator printSplitLineIterator = line.GetPrintSplitLinesEnumerator();
            while (printSplitLineIterator.MoveNext())
            {
                obj = printSplitLineIterator.Current;
                if (obj is AjTab)
                {
                    currentTabLine = new AjHtmlTabContent(tabLines, p);
                }
                else if (obj is AjPrnSoftLinebreak)
                {
                    currentTabLine = new AjHtmlTabContent(tabLines, p);
                    currentTabLine.setLineBreak(true);
                }
                else
                {
                    currentTabLine.add(obj);
                }
            }

            // position and alignment describe the stop that the current segment hangs from; the
            // first segment starts at 0 and is left aligned.
            int alignment = 0;
            int position = 0;
            int lastTabStop = 0;
            for (int i = 0; i < tabLines.Count; i++)
            {
                currentTabLine = (AjHtmlTabContent)tabLines[i];
                // A segment that would run past the page width starts a new row at position 0 with
                // left alignment, and the stop search restarts from the first stop.
                if ((position + currentTabLine.getWidth()) > AjPaperSize.getPtFromCm(pageWidth))
                {
                    currentTabLine.setLineBreak(true);
                    lastTabStop = 0;
                    position = 0;
                    alignment = 0;
                }

                currentTabLine.setAlignment(alignment);

                // Alignment 0 puts the segment's left edge at the stop, 1 centres the segment on
                // the stop, and any other value makes it end at the stop. A 40 pt segment at a
                // centre stop at 200 pt starts at 180 pt; at a right stop it starts at 160 pt.
                if (alignment == 0)
                {
                    currentTabLine.setPosition(position);
                }
                else if (alignment == 1)
                {
                    currentTabLine.setPosition(position - currentTabLine.getWidth() / 2);
                }
                else
                {
                    currentTabLine.setPosition(position - currentTabLine.getWidth());
                }

                // Finds the stop for the next segment by consuming stops until one lies at least
                // the current segment's width past its start. A segment at 0 that is 50 pt wide,
                // with stops at 36 and 72, skips 36 and takes 72 together with that stop's
                // alignment. Once every stop has been consumed, later segments take the else
                // branch.
                if (lastTabStop < tabStops.Count)
                {
                    AjHtmlTabStop ts;
                    do
                    {
                        ts = (AjHtmlTabStop)tabStops[lastTabStop];
                        lastTabStop++;
                        position = ts.getPosition();
                        alignment = ts.getAlignment();
                    } while (((lastTabStop < tabStops.Count)) && ((position - currentTabLine.getPosition() < currentTabLine.getWidth())));
                }
                else
                {
                    position = currentTabLine.getWidth();
                    alignment = 0;
                }
            }

            // Centred and right-aligned segments can reach back over the previous one. Any segment
            // that does not start a row is pushed to begin where the previous one ends: a previous
            // segment at 72 with width 40 moves a next segment at 100 to 112.
            for (int index = 1; index < tabLines.Count; index++)
            {
                AjHtmlTabContent tabLine = (AjHtmlTabContent)tabLines[index];
                if (!tabLine.getLineBreak())
                {
                    AjHtmlTabContent previousTabLine = (AjHtmlTabContent)tabLines[index - 1];
                    int next_pos = previousTabLine.getPosition() + previousTabLine.getWidth();
                    if (tabLine.getPosition() < next_pos)
                    {
                        tabLine.setPosition(next_pos);
                    }
                }
            }

            // Each row is a borderless table carrying the paragraph's class, so the cell text
            // inherits the paragraph font. A segment marked as a line break closes the current
            // table and opens a new one.
            write("<table style=\"border-collapse: collapse\" class=\"");
            writeStyleName(p.pt);
            writeLn("\">", true);
            writeLn("<tr>", true);
            for (int k = 0; k < tabLines.Count; k++)
            {
                currentTabLine = (AjHtmlTabContent)tabLines[k];
                if (currentTabLine.getLineBreak())
                {
                    writeLn("</tr>", true);
                    writeLn("</table>", true);
                    write("<table style=\"border-collapse: collapse\" class=\"");
                    writeStyleName(p.pt);
                    writeLn("\">", true);
                    writeLn("<tr>", true);
                }

                write("<td class=\"tab\" style=\"");
                if (currentTabLine.getAlignment() != 0)
                {
                    write("text-align: ");
                    if (currentTabLine.getAlignment() == 1)
                    {
                        write("center; ");
                    }
                    else
                    {
                        write("right; ");
                    }
                }
                // The cell width is the segment width plus 6 pt.
                write("width: " + ConvertToString(currentTabLine.getWidth() + 6) + "pt\">");
                iterator = currentTabLine.iterator();
                while (iterator.MoveNext())
                {
                    obj = iterator.Current;
                    if (obj is AjTOCIndexField)
                    {
                        writeTableOfContentIndexField((AjTOCIndexField)obj);
                    }
                    else if (obj is AjImageChar)
                    {
                        writeImageChar((AjImageChar)obj);
                    }
                    else if (obj is AjPageNo)
                    {
                        writePageNo((AjPageNo)obj);
                    }
                    else if (obj is AjTOCPageNumberField)
                    {
                        UpdateTableOfContentPagenumberField((AjTOCPageNumberField)obj);
                        writeText((AjText)obj, 0);
                    }
                    else if (obj is AjText)
                    {
                        writeText((AjText)obj, 0);
                    }
                    else if (obj is AjXbrlField)
                    {
                        writeXbrlField((AjXbrlField)obj, 0, null, false);
                    }
                    else if (obj is AjXbrlSection)
                    {
                        writeXbrlSection((AjXbrlSection)obj);
                    }
                    else if (obj is AjXbrlTuple)
                    {
                        handleXbrlTuple((AjXbrlTuple)obj);
                    }
                }

                writeLn("</td>");

                if (k + 1 < tabLines.Count)
                {
                    AjHtmlTabContent nextTabLine = (AjHtmlTabContent)tabLines[k + 1];

                    //The next td start at this position
                    if (!nextTabLine.getLineBreak())
                    {
                        // A spacer cell fills the gap up to the next segment's start, allowing for
                        // the 6 pt added to the current cell. A segment at 0 with width 50,
                        // followed by one at 72, gives a 56 pt cell and a 16 pt spacer.
                        int width = nextTabLine.getPosition() - (currentTabLine.getPosition() + currentTabLine.getWidth() + 6);
                        writeLn("<td class=\"tab\" style=\"width: " + ConvertToString(width) + "pt\">" + Convert.ToChar(0xA0) + "</td>");
                    }
                }
            }

            writeLn("</tr>", true);
            writeLn("</table>", true);

            // After the table, only the first bookmark of kind 1 is handled, and the method
            // returns at it.
            iterator = line.GetEnumerator();
            while (iterator.MoveNext())
            {
                obj = iterator.Current;
                if ((obj is AjBookmark) && ((AjBookmark)obj).Kind == 1)
                {
                    writeBookmark((AjBookmark)obj);
                    return;
                }
            }
        }

        string continuedFromPrevText = null;

        /// <summary>
        /// Writes one XBRL fact as an inline tag. The tag name, the attribute text and the context
        /// reference come from the field's attributes, and hidden fields get no style or title. The
        /// value passes through TextBegin and TextEnd so that open sections wrap it. All markup
        /// goes through writeNoIndent, so no spaces are added around the value.
        /// </summary>
        private void writeXbrlField(AjXbrlField xbrl, double lineHeight, BinaryWriter otherWriter = null, bool hiddenField = false)
        {
            string tagId;
            string contextRef;

            string attValue = AjXbrlField.getXbrlAttrAsHtml(xbrl.xbrlAttr, "", out tagId, out contextRef);

            string style = "";
            if (!hiddenField)
            {
                // With highlighting, getTextStyle replaces the background with the color for the
                // current section depth.
                style = getTextStyle(xbrl.Text, lineHeight, highLightXBRL);
                if (!string.IsNullOrEmpty(style))
                {
                    style = " style=\"" + style + "\"";
                }
                if (highLightXBRL)
                {
                    style = " title = '" + tagId + " " + attValue + "' " + style;
                }
            }

            string empities = "";
            AjXbrlField field = xbrl;
            // GetAdjustedContent returns the text to tag and, through empities, text that is
            // written before the opening tag.
            string cont = field.GetAdjustedContent(out empities);

            TextBegin(cont);

            // Without a style the tag is written bare. With a style it is wrapped in a span, and
            // the prefix goes inside the span.
            if (String.IsNullOrEmpty(style))
            {
                writeNoIndent(string.Format("{0}<{1} {2}>", empities, tagId, attValue), otherWriter);
                writeText(cont, otherWriter);
                writeNoIndent(string.Format("</{0}>", tagId), otherWriter);
            }
            else
            {
                writeNoIndent(string.Format("<span{0}>{1}<{2} {3}>", style, empities, tagId, attValue), otherWriter);
                writeText(cont, otherWriter);
                writeNoIndent(string.Format("</{0}></span>", tagId), otherWriter);
            }

            TextEnd();
        }

        /// <summary>
        /// The start and the end of an XBRL section arrive as separate markers. A start only
        /// records the section on sectionStack; TextBegin writes its markup later, when text
        /// appears inside it. An end flushes pending output, pops the section and emits its content
        /// with either a normal opening tag or, for a later part of a continued section, an
        /// ix:continuation element.
        /// </summary>
        private void writeXbrlSection(AjXbrlSection xbrl)
        {
            if (xbrl.IsStartElement)
            {
                string contextRef;
                string tagId;

                AjXbrlField.getXbrlAttrAsHtml(xbrl.XbrlAttr, "", out tagId, out contextRef);
                xbrl.TagName = tagId;

                // Before a new section opens, the current innermost section flushes any end markup
                // it still holds; os may come back as a different writer.
                if (sectionStack.Count > 0)
                {
                    os = sectionStack.Peek().FlushEndSections(os, new WriteData(writeNoIndent), sectionStack, wpDataId, highLightXBRL);
                }
                
                // A continued section counts as a later part only if an earlier part with the same
                // context reference has already been written.
                if (xbrl.IsContinuedSection && continuationContextRefs.ContainsKey(contextRef))
                {
                    xbrl.ContinuedFromPreviousSection = true;
                }

                sectionStack.Push(xbrl);
                ++XbrlDeep;
            }
            else
            {
                // The depth drops before the flush, so the highlight color chosen below is that of
                // the enclosing depth.
                --XbrlDeep;

                os = sectionStack.Peek().FlushEndSections(os, new WriteData(writeNoIndent), sectionStack, wpDataId, highLightXBRL);

                sectionStack.Pop();

                // A section that holds a preliminary value reports it to DataAPI together with its
                // final content.
                if (!string.IsNullOrEmpty(xbrl.TempContent))
                {
                    DataAPI.updateXbrlPreliminaryValue(wpDataId, xbrl.TempContent, xbrl.Content);
                }

                if (!string.IsNullOrEmpty(xbrl.Content))
                {
                    string tagId;
                    string contextRef;

                    // The attributes are built with this section's ContinuationId passed in,
                    // whereas the start marker and the fields pass an empty string.
                    string attr = AjXbrlField.getXbrlAttrAsHtml(xbrl.XbrlAttr, xbrl.ContinuationId, out tagId, out contextRef);

                    string contentStart = "";
                    if (highLightXBRL)
                    {
                        string style = string.Format(" title = '{0} {1}' style='background-color:{2}'", tagId, attr, getColor(XbrlDeep));
                        contentStart = string.Format("<span{0}>", style);
                    }

                    // Continuations form a chain per context reference, and the map holds the id
                    // the next part must take. If the first part stored L1, the second part writes
                    // ix:continuation with id L1 and continuedAt set to its own ContinuationId,
                    // marks L1 as used, and stores its LastContinuationId for the third part.
                    if (xbrl.IsContinuedSection && continuationContextRefs.ContainsKey(contextRef))
                    {
                        string firstPart;
                        continuationContextRefs.TryGetValue(contextRef, out firstPart);
                        contentStart += string.Format("<ix:continuation id=\"{0}\" continuedAt=\"{1}\">", firstPart, xbrl.ContinuationId);
                        usedContinuationIdList.Add(firstPart);
                        continuationContextRefs.Remove(contextRef);
                        continuationContextRefs.Add(contextRef, xbrl.LastContinuationId);
                    }
                    else
                    {
                        // First part: a normal opening tag. Add cannot meet an existing key here,
                        // because a continued section whose key is already stored takes the branch
                        // above.
                        contentStart += string.Format("<{0} {1}>", tagId, attr);

                        if (xbrl.IsContinuedSection)
                        {
                            continuationContextRefs.Add(contextRef, xbrl.LastContinuationId);
                        }
                    }

                    // SectionEnd receives the prepared opening markup and may return a different
                    // writer for os.
                    os = xbrl.SectionEnd(os, new WriteData(writeNoIndent), contentStart);
                }
                else
                {
                    os = xbrl.SectionEnd(os, new WriteData(writeNoIndent), "");
                }
            }
        }

        /// <summary>
        /// Writes tuples as ix:tuple elements. A marker with empty ScopeData is ignored, and a
        /// tuple inside an open section raises an exception. The start marker redirects output to
        /// the writer that PushWriter returns; the end marker writes one tuple element per entry to
        /// xbrlTuple.OldWriter and then restores os.
        /// </summary>
        private void handleXbrlTuple(AjXbrlTuple xbrlTuple)
        {
            if (string.IsNullOrEmpty(xbrlTuple.ScopeData))
            {
                return;
            }

            if (sectionStack.Count > 0)
            {
                throw new Exception("Tuple defined inside section");
            }

            if (xbrlTuple.IsStartElement)
            {
                os = xbrlTuple.PushWriter(os);
            }
            else
            {
                string contentStart = xbrlTuple.ScopeData;
                if (!string.IsNullOrEmpty(contentStart))
                {
                    // ScopeData lists tuples separated by ';', each a comma list of name=value
                    // pairs, so "xbrltag=T,tupleId=1;xbrltag=U,tupleId=2" gives two elements.
                    // Pairs that do not split into exactly two parts are dropped, and a missing
                    // key leaves its attribute empty.
                    string[] tuples = contentStart.Split(';');
                    foreach (string tuple in tuples)
                    {
                        Hashtable tupleNameValue = new Hashtable();
                        string[] tupleAttrs = tuple.Split(',');
                        foreach (string attr in tupleAttrs)
                        {
                            string[] attrNameValue = attr.Split('=');
                            if (attrNameValue.Length == 2)
                            {
                                tupleNameValue[attrNameValue[0]] = attrNameValue[1];
                            }
                        }

                        string tupleName = (string)tupleNameValue["xbrltag"];
                        string tupleId = (string)tupleNameValue["tupleId"];
                        writeLn(string.Format("<ix:tuple name=\"{0}\" tupleID=\"{1}\" />", tupleName, tupleId), xbrlTuple.OldWriter);
                    }
                }

                os = xbrlTuple.PopWriter(os);
            }
        }

        /// <summary>
        /// Writes an empty element whose class gives it the span's height from the style sheet.
        /// </summary>
        private void handleSpan( AjSpan obj)
        {
            writeLn("<span class=\"" + GetSpanStyle(obj) + "\"></span>");
        }

        /// <summary>
        /// The table takes its total width in centimetres. Header rows are written as th cells and
        /// body rows as td cells.
        /// </summary>
        private void writeTable(AjTable table)
        {
            String fill = "border-spacing: 0px; ";
            writeLn("<table style=\"border-collapse: collapse; " + fill + "width: " + ConvertToString(table.totalWidth) + "cm\">", true);
            writeTableRows(table, table.HeaderRowData, true);
            writeTableRows(table, table.BodyRowData, false);
            writeLn("</table>", true);
        }

        /// <summary>
        /// Builds the entries from the current page body, then writes nested lists without bullets,
        /// one list per level, indented 10 px for each level past the first. Each entry links to
        /// its bookmark and takes the class of its level's format style. For levels 1, 2, 1 the
        /// method opens a list, opens a nested one, closes it again, and closes the outer list
        /// after the loop.
        /// </summary>
        private void writeTableOfContent(AjTableOfContent toc)
        {
            toc.makeTableOfContent(document.Body);
            if (toc.entriesSize() > 0)
            {
                int level = 0;
                for (int i = 0; i < toc.entriesSize(); i++)
                {
                    AjTableOfContentEntry entry = toc.getEntry(i);
                    if (level != entry.level)
                    {
                        if (entry.level < level)
                        {
                            writeLn("</ol>", true);
                        }
                        if (entry.level > level)
                        {
                            write("<ol style=\"");
                            write("list-style-type: none; ");
                            writeLn("margin-left: " + ConvertToString((entry.level - 1) * 10) + "px\">", true);
                        }
                        level = entry.level;
                    }
                    write("<li>");
                    write("<a href=\"#" + entry.bookmark.Id + "\" class=\"");
                    writeStyleName(toc.getFormatStyle(entry.level - 1).style);
                    write("\" style=\"text-decoration: none\">");
                    writeEscapedText(entry.text);
                    write("</a>");
                    writeLn("</li>");
                }
                while (level-- > 0)
                {
                    writeLn("</ol>", true);
                }
            }
        }

        private void writeTableOfContentIndexField(AjTOCIndexField field)
        {
        }

        /// <summary>
        /// Sets the text of a table of contents page number field to the number of the first page
        /// in the report that holds the matching index field or bookmark, or to an empty string
        /// when no page does.
        /// </summary>
        private void UpdateTableOfContentPagenumberField(AjTOCPageNumberField tocNumberField)
        {
            for (int i = 0; i < report.pages.getNumberOfPages(); i++)
            {
                AjPage pageToSearch = (AjPage)report.pages.getPrintable(i);
                if ((pageToSearch.Body != null) && FindTableOfContentIndexField(pageToSearch.Body, tocNumberField))
                {
                    // This local hides the field of the same name. With no explicit first page
                    // number it is 1, so the page at index i is shown as i + 1. With FirstPagenumber
                    // 5, index 0 shows 5.
                    int pageNumberOffset = 1;
                    if (pageToSearch.FirstPagenumber >= 0)
                    {
                        pageNumberOffset = pageToSearch.FirstPagenumber;
                    }

                    tocNumberField.text = (i + pageNumberOffset).ToString();
                    return;
                }
            }

            tocNumberField.text = "";
        }

        /// <summary>
        /// Only paragraphs and document sections are searched, sections through their page body;
        /// all other body items are skipped.
        /// </summary>
        private bool FindTableOfContentIndexField(ArrayList array, AjTOCPageNumberField tocNumberField)
        {
            //Iterates all paragraphs
            for (IEnumerator paraOrTableEnumerator = array.GetEnumerator(); paraOrTableEnumerator.MoveNext(); )
            {
                Object paraOrTable = paraOrTableEnumerator.Current;
                if (paraOrTable is AjParagraph)
                {
                    if (FindTableOfContentIndexField((AjParagraph)paraOrTable, tocNumberField))
                    {
                        return true;
                    }
                }
                else if (paraOrTable is AjDocumentSection)
                {
                    if (FindTableOfContentIndexField((AjDocumentSection)paraOrTable, tocNumberField))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A match is an index field with the same level and text entry as the page number field,
        /// or a bookmark with the same id as the field's bookmark.
        /// </summary>
        private bool FindTableOfContentIndexField(AjParagraph p, AjTOCPageNumberField tocNumberField)
        {
            IEnumerator iterator = p.RowIterator;
            while (iterator.MoveNext())
            {
                AjLine line = (AjLine)iterator.Current;
                IEnumerator lineIterator = line.GetEnumerator();
                while (lineIterator.MoveNext())
                {
                    Object obj = lineIterator.Current;
                    if (obj is AjTOCIndexField)
                    {
                        AjTOCIndexField indexField = (AjTOCIndexField)obj;
                        if ((tocNumberField.level == indexField.level) && (tocNumberField.textEntry == indexField.textEntry))
                        {
                            return true;
                        }
                    }
                    else if (obj is AjBookmark)
                    {
                        if (tocNumberField.bookmark != null && ((AjBookmark)obj).Id == tocNumberField.bookmark.Id)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private bool FindTableOfContentIndexField(AjDocumentSection section, AjTOCPageNumberField tocNumberField)
        {
            if (FindTableOfContentIndexField(section.Page.Body, tocNumberField))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each row picks its row definition by index. The column definitions drive the loop, so
        /// the row's cell list is indexed by column. Cells covered by a span to their left are
        /// skipped.
        /// </summary>
        private void writeTableRows(AjTable t, ArrayList dataRowsList, bool header)
        {
            ArrayList rowDefinitionList = t.RowColumnsDefinition;
            IEnumerator rowsIterator = dataRowsList.GetEnumerator();
            while (rowsIterator.MoveNext())
            {
                AjRowData row = (AjRowData)rowsIterator.Current;
                AjRowDefinition rowDef = (AjRowDefinition)rowDefinitionList[row.IndexOfRowDefinition];
                ArrayList dataCellList = row.cellDataList;
                writeLn("<tr>", true);
                ArrayList definitionList = rowDef.ColumnDefinitionList;
                for (int i = 0; i < definitionList.Count; i++)
                {
                    AjCellData cellData = (AjCellData)dataCellList[i];
                    if (!cellData.IsCovered)
                    {
                        AjCellDefinition cellDefinition = (AjCellDefinition)definitionList[i];
                        AjCellFormat cellFormat = cellData.CellFormat;
                        // A cell without its own format uses its column definition as the format.
                        if (cellFormat == null)
                        {
                            cellFormat = cellDefinition;
                        }
                        if (header)
                        {
                            write("<th");
                        }
                        else
                        {
                            write("<td");
                        }
                        if (cellData.CoveredCells > 1)
                        {
                            write(" colspan=\"" + ConvertToString(cellData.coveredCells) + "\"");
                        }
                        write(" style=\"padding: 0px; ");
                        if (cellFormat.VerticalJustify == AjCellFormat.BOTTOM_JUSTIFY)
                        {
                            write("vertical-align: bottom; ");
                        }
                        else if (cellFormat.VerticalJustify == AjCellFormat.CENTER_JUSTIFY)
                        {
                            write("vertical-align: middle; ");
                        }
                        else if (cellFormat.VerticalJustify == AjCellFormat.TOP_JUSTIFY)
                        {
                            write("vertical-align: top; ");
                        }
                        // Borders are solid black and at least 1 pt wide, so a 0.5 pt line is
                        // drawn at 1 pt.
                        if (cellFormat.getLineOn(AjCellFormat.LEFT_LINE))
                        {
                            write("border-left: " + ConvertToString(Math.Max(cellFormat.getLineWidthPt(AjCellFormat.LEFT_LINE), 1.0)) + "pt solid black; ");
                        }
                        if (cellFormat.getLineOn(AjCellFormat.TOP_LINE))
                        {
                            write("border-top: " + ConvertToString(Math.Max(cellFormat.getLineWidthPt(AjCellFormat.TOP_LINE), 1.0)) + "pt solid black; ");
                        }
                        if (cellFormat.getLineOn(AjCellFormat.RIGHT_LINE))
                        {
                            write("border-right: " + ConvertToString(Math.Max(cellFormat.getLineWidthPt(AjCellFormat.RIGHT_LINE), 1.0)) + "pt solid black; ");
                        }
                        if (cellFormat.getLineOn(AjCellFormat.BOTTOM_LINE))
                        {
                            write("border-bottom: " + ConvertToString(Math.Max(cellFormat.getLineWidthPt(AjCellFormat.BOTTOM_LINE), 1.0)) + "pt solid black; ");
                        }
                        // A spanning cell gets the sum of the widths it covers: CoveredCells 3
                        // over columns of 2, 3 and 4 cm gives colspan 3 and a width of 9 cm.
                        double width = cellDefinition.WidthCm;
                        for (int j = 1; j < cellData.CoveredCells; j++)
                        {
                            width += ((AjCellDefinition)definitionList[i + j]).WidthCm;
                        }
                        writeLn("width: " + ConvertToString(width) + "cm\">", true);
                        writeElements(cellData.CellData);
                        if (header)
                        {
                            writeLn("</th>", true);
                        }
                        else
                        {
                            writeLn("</td>", true);
                        }
                    }
                }
                writeLn("</tr>", true);
            }
        }

        /// <summary>
        /// Returns only the properties in which the text's font differs from its paragraph
        /// template, because the paragraph's class or inline style already carries the rest. A
        /// non-zero line height is always included. The result has no trailing separator, and an
        /// empty string means no span is needed.
        /// </summary>
        private string getTextStyle(AjText text, double lineHeight, bool useXbrlBackgroundColor = false)
        {
            AjFontTemplate font = text.fontTemplate;
            AjParagraphTemplate pt = text.parentParagraph.pt;
            String style = "";
            if (font.FontName != pt.FontName)
            {
                style += "font-family: " + font.FontName + "; ";
            }
            if (font.FontSize != pt.FontSize)
            {
                style += "font-size: " + ConvertToString(font.FontSize) + "pt; ";
            }
            if (!font.FontColor.Equals(pt.FontColor))
            {
                style += "color: " + colorToHex(font.FontColor) + "; ";
            }
            // With XBRL highlighting, the background is the color for the current nesting depth,
            // whatever the font says.
            if (useXbrlBackgroundColor)
            {
                style += "background-color: " + getColor(XbrlDeep) + "; ";
            }
            else if (!font.BgColor.Equals(pt.BgColor))
            {
                style += "background-color: " + colorToHex(font.BgColor) + "; ";
            }
            if (font.Bold.Value != pt.Bold.Value)
            {
                style += "font-weight: ";
                if (font.Bold.Value)
                {
                    style += "bold; ";
                }
                else
                {
                    style += "normal; ";
                }
            }
            if (lineHeight != 0)
            {
                style += "line-height: " + ConvertToString(lineHeight) + "pt; ";
            }
            if (font.Italic.Value != pt.Italic.Value)
            {
                style += "font-style: ";
                if (font.Italic.Value)
                {
                    style += "italic; ";
                }
                else
                {
                    style += "normal; ";
                }
            }
            // Strikethrough is added only when the text has it and the paragraph does not;
            // otherwise a differing underline setting is written as underline or none. Subscript
            // and superscript below follow the same pattern, with baseline undoing a paragraph's
            // superscript.
            if (font.Strikethrough.Value != pt.Strikethrough.Value && font.Strikethrough.Value)
            {
                style += "text-decoration: line-through; ";
            }
            else if (!font.Underlined.IntValue.Equals(pt.Underlined.IntValue))
            {
                style += "text-decoration: ";
                if (font.Underlined.IntValue != AjFontTemplate.UNDERLINED_NOT_USED)
                {
                    style += "underline; ";
                }
                else
                {
                    style += "none; ";
                }
            }
            if (font.SubScript.Value != pt.SubScript.Value && font.SubScript.Value)
            {
                style += "vertical-align: sub; ";
            }
            else if (font.SuperScript.Value != pt.SuperScript.Value)
            {
                style += "vertical-align: ";
                if (font.SuperScript.Value)
                {
                    style += "super; ";
                }
                else
                {
                    style += "baseline; ";
                }
            }
            if (style.Length > 0)
            {
                style = style.Substring(0, style.Length - 2);
            }
            return style;
        }

        /// <summary>
        /// Writes text with its differing style in a span. TextBegin and TextEnd sit inside the
        /// span, so the XBRL section markup wraps only the text.
        /// </summary>
        private void writeText(AjText text, double lineHeight)
        {
            string style = getTextStyle(text, lineHeight);
            if (style.Length > 0)
            {
                write("<span style=\"" + style + "\">");
            }

            TextBegin(text.getText());

            writeText(text.getText());

            TextEnd();

            if (style.Length > 0)
            {
                write("</span>");
            }
        }

        /// <summary>
        /// Before text is written inside open sections, the innermost section flushes its pending
        /// end markup, the section starts are written, and each open section gets its text start,
        /// outermost first. The stack's array is ordered innermost first, so it is walked
        /// backwards. Text in headers and footers skips all of this.
        /// </summary>
        private void TextBegin(string content)
        {
            if (inHeaderFooter)
            {
                return;
            }

            if (sectionStack.Count > 0)
            {
                os = sectionStack.Peek().FlushEndSections(os, new WriteData(writeNoIndent), sectionStack, wpDataId, highLightXBRL);
                AjXbrlSection.WriteSectionsStart(new WriteData(writeNoIndent), sectionStack, ref continuationIdCounter, usedContinuationIdList, highLightXBRL);

                AjXbrlSection[] sections = sectionStack.ToArray();
                for (int i = sections.Length - 1; i >= 0; i--)
                {
                    os = sections[i].TextStart(os, ref continuationIdCounter, content);
                }
            }
        }

        /// <summary>
        /// Only the innermost open section receives the end of the text.
        /// </summary>
        private void TextEnd()
        {
            if (inHeaderFooter)
            {
                return;
            }

            if (sectionStack.Count > 0)
            {
                os = sectionStack.Peek().TextEnd(os);
            }
        }

        /// <summary>
        /// Runs of two or more spaces would collapse in HTML, so such text is put in a span with
        /// white-space: pre; "a  b" then keeps both spaces.
        /// </summary>
        private void writeText(string s, BinaryWriter otherWriter = null)
        {
            if (s.Contains("  "))
            {
                write("<span style=\"white-space: pre\">", otherWriter);
                writeEscapedText(s, otherWriter);
                write("</span>", otherWriter);
            }
            else
            {
                writeEscapedText(s, otherWriter);
            }
        }

        /// <summary>
        /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, " and ' with entities, so the text
        /// can stand as element content or inside a quoted attribute.
        /// </summary>
        private void writeEscapedText(string s, BinaryWriter otherWriter = null)
        {
            write(SecurityElement.Escape(s), otherWriter);
        }

        private string ConvertToString(int value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Formats the value with the invariant culture so that a dot is always used as decimal separator.
        /// </summary>
        private string ConvertToString(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
