// Stand-in for TX Text Control's Section: one section: its format, headers and footers, number and first text position.
namespace TXTextControl
{
    public class Section
    {
        internal Section(int Number, int Start)
        {
            this.Number = Number;
            this.Start = Start;
        }

        internal int Number { get; }

        /// <summary>Text position of the section's first character, counted from 1.</summary>
        public int Start { get; internal set; }

        public SectionFormat Format { get; } = new SectionFormat();

        public HeaderFooterCollection HeadersAndFooters { get; } = new HeaderFooterCollection();
    }
}
