// Stand-in for TX Text Control's MainText: the main text part of the document.
namespace TXTextControl
{
    public class MainText : IFormattedText
    {
        private readonly TextDocument FDocument;

        internal MainText(TextDocument Document)
        {
            FDocument = Document;
        }

        public LineCollection Lines { get { return FDocument.GetLines(); } }
    }
}
