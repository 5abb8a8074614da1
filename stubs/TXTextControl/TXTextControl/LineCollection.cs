// Stand-in for TX Text Control's LineCollection: the lines of a text part.
namespace TXTextControl
{
    public class LineCollection : ItemList<Line>
    {
    }
}
