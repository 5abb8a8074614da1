using Borland.Vcl;
using CustomVisualRows;

namespace ChooseRowManagerRowFrameUnit
{
    /// <summary>The rows of a visual row manager a row chooser names by their ids, and their values.</summary>
    [Borland.Delphi.TUnitName("ChooseRowManagerRowFrameUnit")]
    public class TChooseRowManagerRowFrame
    {
        /// <summary>Adds to List the manager's rows whose data rows have one of the ids, in the manager's order.</summary>
        public static void GetRows(TStringList RowIds, TObjectList List, TCustomVisualRowManager RowManager)
        {
            for (RowUnit.TRow Row = RowManager.GetNextRow(null); Row != null; Row = RowManager.GetNextRow(Row))
            {
                TCustomVisualDataRow DataRow = Row as TCustomVisualDataRow;
                if (DataRow != null && DataRow.DataRow != null && RowIds.IndexOf(DataRow.DataRow.Id) >= 0)
                    List.Add(DataRow);
            }
        }

        /// <summary>The row's values by year column (0 the closing, 1 the opening value ...), as it shows them.</summary>
        public static void GetRowValues(TCustomVisualRow Row, AccountRowManagerTypes.TARMValues Values)
        {
            Values.Assign(Row.VisualValues, -1);
        }
    }
}

namespace ChooseRowManagerRowFrameUnit.Units
{
    [Borland.Delphi.TUnitName("ChooseRowManagerRowFrameUnit")]
    public sealed class ChooseRowManagerRowFrameUnit
    {
    }
}
