using System.Collections.Generic;
using Borland.Delphi;
using DelfTypesUnit;

namespace DelfInterfaceUnit
{
    /// <summary>
    /// Commands (creating, deleting, renumbering forms ...) asked for while the engine evaluates,
    /// run in order once it has done; asked for at any other time, they run at once.
    /// </summary>
    [TUnitName("DelfInterfaceUnit")]
    public class TDelfStack
    {
        readonly TDelfInterface FOwner;
        readonly Queue<TDelfStackObject> FItems = new Queue<TDelfStackObject>();

        public TDelfStack(TDelfInterface Owner)
        {
            FOwner = Owner;
        }

        public int Count
        {
            get { return FItems.Count; }
        }

        public void Push(TDelfStackObject Item)
        {
            FItems.Enqueue(Item);
            if (!FOwner.IsEvaluating())
                Execute();
        }

        /// <summary>Runs the commands put aside, first asked first.</summary>
        public void Execute()
        {
            while (FItems.Count > 0)
            {
                TDelfStackObject Item = FItems.Dequeue();
                Item.ExecuteCommand();
                Item.Free();
            }
        }
    }
}
