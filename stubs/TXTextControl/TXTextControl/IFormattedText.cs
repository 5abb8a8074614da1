// Stand-in for TX Text Control's IFormattedText: a text part (main text, header or footer) with its lines.
namespace TXTextControl
{
    public interface IFormattedText
    {
        LineCollection Lines { get; }
    }
}
