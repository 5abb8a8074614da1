using System.Collections.Generic;
using LoopIteratorInterfaceUnit;

namespace LoopIteratorStackUnit
{
    /// <summary>The loops a data provider's value is read within, outermost first (the innermost is pushed last).</summary>
    [Borland.Delphi.TUnitName("LoopIteratorStackUnit")]
    public class TLoopIteratorStack
    {
        readonly List<ILoopIterator> FItems = new List<ILoopIterator>();

        public int Count
        {
            get { return FItems.Count; }
        }

        public ILoopIterator this[int Index]
        {
            get { return FItems[Index]; }
        }

        public void Push(ILoopIterator Iterator)
        {
            FItems.Add(Iterator);
        }

        /// <summary>Takes the innermost loop off (nil when there is none).</summary>
        public ILoopIterator Pop()
        {
            if (FItems.Count == 0)
                return null;
            ILoopIterator Result = FItems[FItems.Count - 1];
            FItems.RemoveAt(FItems.Count - 1);
            return Result;
        }

        /// <summary>The innermost loop (nil when there is none).</summary>
        public ILoopIterator Top()
        {
            return FItems.Count == 0 ? null : FItems[FItems.Count - 1];
        }
    }
}

namespace LoopIteratorStackUnit.Units
{
    [Borland.Delphi.TUnitName("LoopIteratorStackUnit")]
    public sealed class LoopIteratorStackUnit
    {
    }
}
