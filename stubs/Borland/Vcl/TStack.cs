// Stand-in for Borland.Vcl's TStack (Contnrs): an ordered list whose last pushed item is peeked and popped first.
namespace Borland.Vcl
{
    public class TStack : TOrderedList
    {
        protected override void PushItem(object AItem) { FList.Add(AItem); }
    }
}
