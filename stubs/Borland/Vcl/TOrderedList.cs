// Stand-in for Borland.Vcl's TOrderedList (Contnrs): a list that items are pushed on and popped or peeked from at one end, as its descendant decides.
using System.Collections.Generic;

namespace Borland.Vcl
{
    public abstract class TOrderedList
    {
        protected readonly List<object> FList = new List<object>();

        public int Count() { return FList.Count; }

        public bool AtLeast(int ACount) { return FList.Count >= ACount; }

        public object Push(object AItem)
        {
            PushItem(AItem);
            return AItem;
        }

        public object Pop()
        {
            object Result = PeekItem();
            FList.RemoveAt(FList.Count - 1);
            return Result;
        }

        public object Peek() { return PeekItem(); }

        protected abstract void PushItem(object AItem);

        protected virtual object PeekItem() { return FList[FList.Count - 1]; }

        public void Free() { }
    }
}
