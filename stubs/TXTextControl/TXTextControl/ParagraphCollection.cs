// Stand-in for TX Text Control's ParagraphCollection: the paragraphs of the main text.
using System.Collections.Generic;
using System.Drawing;

namespace TXTextControl
{
    public class ParagraphCollection : ItemList<Paragraph>
    {
        private readonly int FCurrent;

        internal ParagraphCollection(IEnumerable<Paragraph> Paragraphs, int Current)
        {
            Items.AddRange(Paragraphs);
            FCurrent = Current;
        }

        /// <summary>The paragraph at a point; without layout, the paragraph of the input position.</summary>
        public Paragraph GetItem(Point Location)
        {
            return FCurrent >= 1 && FCurrent <= Count ? this[FCurrent] : null;
        }
    }
}
