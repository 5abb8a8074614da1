using System;
using System.Collections.Generic;
using System.Linq;

namespace WpTextControlView
{
    /// <summary>
    /// Collects the paragraph infos of one node. Bookmark ids are kept without duplicates, but
    /// paragraphs are not.
    /// </summary>
    internal class NodeInfoModel
    {
        public int ParagraphCount => paragraphsInfos.Count;

        public DocumentTextPartKind TextPartKind { get; set; }

        public int NumberOfLines { get { return paragraphsInfos.Sum(paragraphInfoModel => paragraphInfoModel.NumberOfLines); } }

        private readonly List<ParagraphInfoModel> paragraphsInfos = new List<ParagraphInfoModel>();

        private readonly List<string> bookmarks = new List<string>();

        public bool HasBookmark(string value)
        {
            return bookmarks.Exists(x => string.Equals(x, value));
        }

        /// <summary>
        /// Returns the smallest StartLine among this page's paragraphs, or -1 when none lie on the
        /// page.
        /// </summary>
        public int GetStartLine(int pageNumber)
        {
            var startLine = -1;

            foreach (var paragraph in paragraphsInfos)
            {
                if (paragraph.PageNumber == pageNumber)
                {
                    if (startLine == -1 || startLine > paragraph.StartLine)
                    {
                        startLine = paragraph.StartLine;
                    }
                }
            }

            return startLine;
        }

        public int GetNumberOfLines(int pageNumber)
        {
            var models = paragraphsInfos.Where(model => model.PageNumber == pageNumber);

            return models.Sum(m => m.NumberOfLines);
        }

        /// <summary>
        /// True when no paragraph lies on an earlier page, which includes the case of an empty
        /// list. LastPage mirrors this for later pages.
        /// </summary>
        public bool FirstPage(int pageNumber)
        {
            var models = paragraphsInfos.Where(model => model.PageNumber < pageNumber);

            return !models.Any();
        }
        
        public bool LastPage(int pageNumber)
        {
            var models = paragraphsInfos.Where(model => model.PageNumber > pageNumber);

            return !models.Any();
        }

        public void Add(ParagraphInfoModel item)
        {
            paragraphsInfos.Add(item);
           // A repeated bookmark id is stored only once, though the paragraph itself is still
           // added.
           if (!bookmarks.Exists(x => string.Equals(x, item.BookmarkId)))
           {
               bookmarks.Add(item.BookmarkId);
           }
        }

        public ParagraphInfoModel this[int index] => paragraphsInfos[index];

        public bool HasParagraph(int textcontrolParagraphId)
        {
            return paragraphsInfos.Any(paragraphInfoModel => textcontrolParagraphId == paragraphInfoModel.TextControlId);
        }
    }
}
