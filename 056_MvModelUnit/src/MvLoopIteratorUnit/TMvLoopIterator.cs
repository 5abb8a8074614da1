using Borland.Delphi;
using LoopIteratorInterfaceUnit;

namespace MvLoopIteratorUnit
{
    /// <summary>
    /// A loop over a model: the models of a list (mvltModelsInList) or the rows of a grid (mvltRowsInGrid) at Address.
    /// Row counts from 1, as the model addresses index them ("list[2]", "grid/column[2]").
    /// </summary>
    [TUnitName("MvLoopIteratorUnit")]
    public class TMvLoopIterator : ILoopIterator
    {
        readonly TMvLoopType FLoopType;
        readonly string FAddress;
        readonly int FCount;
        int FRow = 1;

        public TMvLoopIterator(TMvLoopType LoopType, string Address, int Count)
        {
            FLoopType = LoopType;
            FAddress = Address;
            FCount = Count;
        }

        public TMvLoopType LoopType
        {
            get { return FLoopType; }
        }

        /// <summary>The address of the list or grid looped over (within the loops around it).</summary>
        public string Address
        {
            get { return FAddress; }
        }

        public int Row
        {
            get { return FRow; }
        }

        public void Next()
        {
            FRow++;
        }

        public bool Eol()
        {
            return FRow > FCount;
        }
    }
}
