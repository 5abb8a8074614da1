// Stand-in for TX Text Control's TextPartCollection: the text parts (main text, headers, footers).
using System.Drawing;

namespace TXTextControl
{
    public class TextPartCollection
    {
        private readonly TextDocument FDocument;

        internal TextPartCollection(TextDocument Document)
        {
            FDocument = Document;
        }

        /// <summary>The active header or footer if there is one, else the main text; the offset is the part's origin (0, 0).</summary>
        public IFormattedText GetItem(Point Location, out Point ClientOffset)
        {
            ClientOffset = Point.Empty;
            foreach (Section S in FDocument.Sections)
                foreach (HeaderFooter H in S.HeadersAndFooters)
                    if (H.IsActive)
                        return H;
            return FDocument.MainText;
        }
    }
}
