// Stand-in for TX Text Control's HeaderFooter: a header or footer text part of a section.
namespace TXTextControl
{
    public class HeaderFooter : IFormattedText
    {
        internal HeaderFooter(HeaderFooterType Type)
        {
            this.Type = Type;
            Lines.Items.Add(new Line(1, 1, ""));
        }

        public HeaderFooterType Type { get; }

        public LineCollection Lines { get; } = new LineCollection();

        /// <summary>True while the header or footer takes the input.</summary>
        internal bool IsActive { get; private set; }

        public void Activate() { IsActive = true; }

        public void Deactivate() { IsActive = false; }
    }
}
