// Stand-in for TX Text Control's Paragraph: one paragraph: number, first text position (from 1), length, first line and line count.
namespace TXTextControl
{
    public class Paragraph
    {
        internal Paragraph(int Number, int Start, int Length, int StartLine)
        {
            this.Number = Number;
            this.Start = Start;
            this.Length = Length;
            this.StartLine = StartLine;
        }

        public int Number { get; }
        public int Start { get; }
        public int Length { get; }
        public int StartLine { get; }

        /// <summary>Number of lines; without layout each paragraph is one line.</summary>
        public int Lines { get { return 1; } }
    }
}
