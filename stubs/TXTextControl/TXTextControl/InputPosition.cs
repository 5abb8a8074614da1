// Stand-in for TX Text Control's InputPosition: the input (caret) position.
using System.Drawing;

namespace TXTextControl
{
    public class InputPosition
    {
        public InputPosition(Point Location)
        {
            this.Location = Location;
        }

        internal InputPosition(int TextPosition, int Page, int Line, Point Location)
        {
            this.TextPosition = TextPosition;
            this.Page = Page;
            this.Line = Line;
            this.Location = Location;
        }

        /// <summary>Text position, counted from 0.</summary>
        public int TextPosition { get; }

        public int Page { get; } = 1;

        public int Line { get; } = 1;

        public Point Location { get; }
    }
}
