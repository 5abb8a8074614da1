// Stand-in for TX Text Control's DocumentTargetCollection: the document's targets.
namespace TXTextControl
{
    public class DocumentTargetCollection : ItemList<DocumentTarget>
    {
    }
}
