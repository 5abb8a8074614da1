// Stand-in for TX Text Control's TextChar: one character and its bounds (twips; empty, since nothing is laid out).
using System.Drawing;

namespace TXTextControl
{
    public class TextChar
    {
        internal TextChar(char Char)
        {
            this.Char = Char;
        }

        internal char Char { get; }

        public Rectangle Bounds { get; internal set; }
    }
}
