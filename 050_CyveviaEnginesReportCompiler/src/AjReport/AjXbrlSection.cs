/*
 * Holds one inline XBRL tagged section that may be split into several pieces. A piece built with a
 * start element keeps no state of its own and routes every read and write to that start element.
 * TextStart collects the section's text, and on its first call it takes a cont_N id and redirects
 * output into a helper. SectionEnd writes the opening element to the writer saved before that
 * redirect and restores output. When the section is interrupted, WriteSectionsStart opens
 * ix:continuation elements for the sections on the stack, and FlushEndSections closes them after
 * TextEnd. Ids come from one shared counter that the caller passes by ref.
 */
using System;
using System.IO;
using System.Collections.Generic;


namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    public class AjXbrlSection
    {
        private String xbrlAttr;
        private String tagName;
        private String content;
        private String tempContent;
        /// <summary>
        /// When set, this object is a continuation piece, and all properties and output helpers act
        /// on this start element's fields.
        /// </summary>
        private AjXbrlSection startElement;

        /// <summary>
        /// Resolves to the object that holds the shared state: the linked start element, or this
        /// object when it is the start.
        /// </summary>
        private AjXbrlSection StartElement
        {
            get
            {
                if (startElement != null)
                {
                    return startElement;
                }
                return this;
            }

        }

        /// <summary>
        /// Set on the first TextStart for the section; its OldWriter is where SectionEnd writes the
        /// opening element.
        /// </summary>
        private AjOutputWriteHelper writeHelperStartText;
        /// <summary>
        /// Created by TextEnd and cleared by FlushEndSections once the closing tags are written.
        /// </summary>
        private AjOutputWriteHelper writeHelperEndText;
        private string firstContinuationId;
        /// <summary>
        /// Id that the next opened ix:continuation must carry; it starts equal to the first id and
        /// moves forward each time WriteSectionsStart opens a continuation.
        /// </summary>
        private string nextContinuationId;
        /// <summary>
        /// Tells FlushEndSections whether the section's own closing tag is already out, so that
        /// later closes emit &lt;/ix:continuation&gt; instead.
        /// </summary>
        private bool firstEndSectionWritten;
        private bool isContinuedSection;
        private bool continuedFromPreviousSection;

        public string XbrlAttr
        {
            get
            {
                return StartElement.xbrlAttr;
            }
        }

        public string TagName
        {
            get
            {
                return StartElement.tagName;
            }
            set
            {
                StartElement.tagName = value;
            }
        }

        public bool IsStartElement
        {
            get
            {
                return startElement == null;
            }
        }

        public string Content
        {
            get
            {
                return StartElement.content;
            }
        }

        public string TempContent
        {
            get
            {
                return StartElement.tempContent;
            }
        }

        public string ContinuationId
        {
            get
            {
                return StartElement.firstContinuationId;
            }
        }

        public string LastContinuationId
        {
            get
            {
                return StartElement.nextContinuationId;
            }
        }

        public bool IsContinuedSection
        {
            get
            {
                return StartElement.isContinuedSection;
            }
            set
            {
                StartElement.isContinuedSection = value;
            }
        }

        public bool ContinuedFromPreviousSection
        {
            get
            {
                return StartElement.continuedFromPreviousSection;
            }
            set
            {
                StartElement.continuedFromPreviousSection = value;
            }
        }

        /// <summary>
        /// With a start element given, only the link is stored and the other arguments are ignored,
        /// because every read goes through that start element.
        /// </summary>
        public AjXbrlSection(String xbrlAttrValue, String xbrlValue, Boolean isContinuedSection, AjXbrlSection startElement)
        {
            if (startElement == null)
            {
                this.xbrlAttr = xbrlAttrValue;
                this.tempContent = xbrlValue;
                this.isContinuedSection = isContinuedSection;
            }
            else
            {
                this.startElement = startElement;
            }
        }

        /// <summary>
        /// Builds a start element from a field, with no temp content.
        /// </summary>
        public AjXbrlSection(AjXbrlField xbrlField)
        {
            this.xbrlAttr = xbrlField.xbrlAttr;
            this.isContinuedSection = xbrlField.IsContinuedField;
        }


        /// <summary>
        /// Appends text to the section and, on the first call for the whole section, allocates the
        /// first continuation id and redirects output.
        /// </summary>
        internal BinaryWriter TextStart(BinaryWriter os, ref int continuation, string content)
        {
            // Text is accumulated on the start element across all pieces, so content ends up as
            // the concatenation of every TextStart call.
            StartElement.content = string.IsNullOrEmpty(StartElement.content) ? content : StartElement.content + content;

            // Only the first call for the whole section takes an id and redirects output. With the
            // counter at 3 it gets cont_3, the counter moves to 4, and the first and next ids are
            // both cont_3.
            if (StartElement.writeHelperStartText == null)
            {
                StartElement.writeHelperStartText = new AjOutputWriteHelper();
                string contId = string.Format("cont_{0}", continuation++);
                StartElement.firstContinuationId = contId;
                StartElement.nextContinuationId = StartElement.firstContinuationId;
                // The returned writer replaces the caller's writer, so later output goes to the
                // helper until SectionEnd pops it.
                return StartElement.writeHelperStartText.PushWriter(os);
            }
            return os;
        }

        internal BinaryWriter TextEnd(BinaryWriter os)
        {
            // Makes a new helper on every call, replacing any earlier one that has not been
            // flushed.
            StartElement.writeHelperEndText = new AjOutputWriteHelper();
            return StartElement.writeHelperEndText.PushWriter(os);
        }

        internal BinaryWriter SectionEnd(BinaryWriter os, WriteData write, string startElementStr)
        {
            // A section that never received text has no helper and leaves the writer as it is.
            if (StartElement.writeHelperStartText != null)
            {
                // The opening element goes to the writer that was active before TextStart's push;
                // popping then returns the writer to continue with.
                write(startElementStr, StartElement.writeHelperStartText.OldWriter);
                return StartElement.writeHelperStartText.PopWriter(os);
            }
            return os;
        }

        internal static void WriteSectionsStart(WriteData write, Stack<AjXbrlSection> sectionStack, ref int continuation, List<string> usedContinuationId, bool highlightXbrl)
        {
            AjXbrlSection[] sectionList = sectionStack.ToArray();
            // Counting down means the bottom of the stack is handled first, so outer sections open
            // their continuations before inner ones; w also picks the highlight colour by depth.
            for (int w = sectionList.Length - 1; w >= 0; w--) //sectionList is reversed, top section first, index of first element is Length - 1
            {
                // A section with no id yet, because TextStart never ran for it, gets no
                // continuation.
                if (!string.IsNullOrEmpty(sectionList[w].StartElement.nextContinuationId))
                {
                    // Each opened continuation uses a fresh counter value. With next id cont_3 and
                    // the counter at 4, it writes id cont_3 continuedAt cont_4, records cont_3 as
                    // used and makes cont_4 the next id.
                    string nextCont = string.Format("cont_{0}", continuation++);
                    if (highlightXbrl)
                    {
                        // Indicate xbrl tagged block by adding <span style='background... 
                        write(string.Format("<span style='background-color:{0}'>", AjHtmlOutputer.getColor(w)), null);
                    }
                    write(string.Format("<ix:continuation id=\"{0}\" continuedAt=\"{1}\">", sectionList[w].StartElement.nextContinuationId, nextCont), null);
                    usedContinuationId.Add(sectionList[w].StartElement.nextContinuationId);
                    sectionList[w].StartElement.nextContinuationId = nextCont;
                }
            }
        }

        internal BinaryWriter FlushEndSections(BinaryWriter os, WriteData write, Stack<AjXbrlSection> sectionStack, long wpDataId, bool addSpanElement)
        {
            if (StartElement.writeHelperEndText != null)
            {
                // Enumerating a Stack goes from top to bottom, so closing tags come innermost
                // first, the reverse of the opening order.
                foreach (AjXbrlSection ssx in sectionStack)
                {
                    // A section's own tag is closed once; every later close, and any section
                    // continued from a previous one, closes a continuation element instead.
                    if (ssx.StartElement.firstEndSectionWritten || ssx.ContinuedFromPreviousSection)
                    {
                        write("</ix:continuation>", StartElement.writeHelperEndText.OldWriter);
                    }
                    else
                    {
                        ssx.StartElement.firstEndSectionWritten = true;
                        write(string.Format("</{0}>", ssx.TagName), StartElement.writeHelperEndText.OldWriter);
                    }
                    if (addSpanElement)
                    {
                        // Indicate xbrl tagged block by adding </span>
                        write("</span>", StartElement.writeHelperEndText.OldWriter);
                    }
                }
                AjOutputWriteHelper oh = StartElement.writeHelperEndText;

                // The helper is cleared before popping, so the next TextEnd starts fresh; without
                // a TextEnd this method writes nothing.
                StartElement.writeHelperEndText = null;
                return oh.PopWriter(os);
            }
            return os;
        }

    }
}
