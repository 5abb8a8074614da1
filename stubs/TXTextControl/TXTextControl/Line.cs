// Stand-in for TX Text Control's Line: one line: number, page, text and bounds (twips; empty, since nothing is laid out).
using System.Drawing;

namespace TXTextControl
{
    public class Line
    {
        internal Line(int Number, int Page, string Text)
        {
            this.Number = Number;
            this.Page = Page;
            this.Text = Text;
        }

        public int Number { get; }

        public int Page { get; }

        public string Text { get; }

        public Rectangle TextBounds { get; internal set; }
    }
}
