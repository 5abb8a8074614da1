using System.Collections.Generic;
using Borland.Delphi;

namespace CyveviaRowFrameUnit
{
    /// <summary>
    /// The frame of a printed row: its cells side by side, each with the lines drawn around it (a printout hands it
    /// to NewRow; the report draws it around that row).
    /// </summary>
    [TUnitName("CyveviaRowFrameUnit")]
    public class TCyveviaRowFrame : CyveviaFrameUnit.TCyveviaFrame
    {
        readonly List<TCyveviaCellFrame> FCells = new List<TCyveviaCellFrame>();

        /// <summary>The number of cells; more cells are added empty, fewer drop the last ones.</summary>
        public int Columns
        {
            get { return FCells.Count; }
            set
            {
                while (FCells.Count < value)
                    FCells.Add(new TCyveviaCellFrame());
                if (FCells.Count > value)
                    FCells.RemoveRange(value, FCells.Count - value);
            }
        }

        /// <summary>The cell; cells up to it are added empty when the frame has fewer.</summary>
        public TCyveviaCellFrame get_Cells(int Index)
        {
            if (Index >= FCells.Count)
                Columns = Index + 1;
            return FCells[Index];
        }

        public IList<TCyveviaCellFrame> Cells
        {
            get { return FCells; }
        }

        /// <summary>A copy of the frame as it stands now (a row keeps the frame it was printed with).</summary>
        public TCyveviaRowFrame Clone()
        {
            TCyveviaRowFrame Result = new TCyveviaRowFrame();
            foreach (TCyveviaCellFrame Cell in FCells)
                Result.FCells.Add(new TCyveviaCellFrame { EndPosition = Cell.EndPosition, Borders = Cell.Borders, GrayBackground = Cell.GrayBackground });
            return Result;
        }
    }
}
