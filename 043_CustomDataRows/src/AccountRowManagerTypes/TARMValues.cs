using System.Collections.Generic;
using Borland.Delphi;

namespace AccountRowManagerTypes
{
    /// <summary>
    /// A row's money values, one per column index (a period, a month or a year); a column never set reads as 0.
    /// </summary>
    [TUnitName("AccountRowManagerTypes")]
    public class TARMValues
    {
        internal readonly SortedDictionary<int, Currency> FValues = new SortedDictionary<int, Currency>();

        public Currency this[int Index]
        {
            get
            {
                Currency Result;
                if (!FValues.TryGetValue(Index, out Result))
                    Result = 0m;
                return Result;
            }
            set { FValues[Index] = value; }
        }

        /// <summary>
        /// Adds the other values column by column.
        /// </summary>
        public void AddValues(TARMValues Values)
        {
            foreach (KeyValuePair<int, Currency> Pair in Values.FValues)
                this[Pair.Key] = (decimal)this[Pair.Key] + (decimal)Pair.Value;
        }

        /// <summary>
        /// Takes the source's values: all of them for Index -1 (columns the source lacks are cleared), else only that column.
        /// </summary>
        public void Assign(TARMValues Source, int Index)
        {
            if (Index == -1)
            {
                FValues.Clear();
                foreach (KeyValuePair<int, Currency> Pair in Source.FValues)
                    FValues[Pair.Key] = Pair.Value;
            }
            else
                this[Index] = Source[Index];
        }

        /// <summary>The value of the column (0 when it has none).</summary>
        public Currency get_Values(int Index)
        {
            return this[Index];
        }

        /// <summary>Whether any column holds a value other than 0.</summary>
        public bool HasValues()
        {
            foreach (Currency Value in FValues.Values)
                if ((decimal)Value != 0m)
                    return true;
            return false;
        }

        public void Free()
        {
        }
    }
}
