// Stand-in for TX Text Control's TextCharCollection: the characters of the main text.
namespace TXTextControl
{
    public class TextCharCollection : ItemList<TextChar>
    {
        internal TextCharCollection(string Text)
        {
            foreach (char C in Text)
                Items.Add(new TextChar(C));
        }
    }
}
