// Stand-in for TX Text Control's DocumentTargetCollection: the document's targets.
namespace TXTextControl
{
    public class DocumentTargetCollection : ItemList<DocumentTarget>
    {
        /// <summary>Inserts a target at a text position (from 1).</summary>
        public bool Add(DocumentTarget Target, int TextPosition)
        {
            if (Items.Contains(Target))
                return false;
            Target.Start = TextPosition;
            Items.Add(Target);
            return true;
        }

        public bool Remove(DocumentTarget Target)
        {
            return Items.Remove(Target);
        }
    }
}
