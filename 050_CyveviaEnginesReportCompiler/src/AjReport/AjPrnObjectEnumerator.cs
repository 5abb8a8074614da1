/*
 * Enumerates the items of a list of AjPrnLine rows as one flat sequence, keeping a row position
 * and an item position within that row. MoveNext advances the item position and carries over to
 * the next row whenever the current row is used up.
 */
using System.Collections;

namespace Cyvevia.Engines.ReportCompiler.AjReport
{
    /// <summary>Walks every item of a line's printed rows in order; CurrentPrnLine is the row of the current item.</summary>
    public class AjPrnObjectEnumerator : IEnumerator
    {
        private readonly ArrayList prnLines;
        private int line;
        private int index;

        public AjPrnObjectEnumerator(ArrayList prnLines)
        {
            this.prnLines = prnLines;
            Reset();
        }

        public AjPrnLine CurrentPrnLine
        {
            get { return (AjPrnLine)prnLines[line]; }
        }

        public object Current
        {
            get { return CurrentPrnLine.get_Renamed(index); }
        }

        public bool MoveNext()
        {
            index++;
            // Skips past every used-up row, empty rows included, so rows of sizes 2, 0, 1 yield
            // (row 0, item 0), (0, 1), then (2, 0), and the enumeration ends once the row position
            // reaches the count.
            while (line < prnLines.Count && index >= ((AjPrnLine)prnLines[line]).size())
            {
                line++;
                index = 0;
            }
            return line < prnLines.Count;
        }

        public void Reset()
        {
            line = 0;
            // An index of -1 makes the first MoveNext land on item 0 of row 0.
            index = -1;
        }
    }
}
