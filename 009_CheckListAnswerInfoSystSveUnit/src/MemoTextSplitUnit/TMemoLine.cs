using Borland.Delphi;

namespace MemoTextSplitUnit
{
    /// <summary>One line of a memo text split to fit a width.</summary>
    [TUnitName("MemoTextSplitUnit")]
    public class TMemoLine
    {
        internal string FText;

        public TMemoLine(string Text)
        {
            FText = Text;
        }

        /// <summary>The line's text.</summary>
        public string JustGetText()
        {
            return FText;
        }
    }
}
