using MvModelUnit;

namespace MvUtilsUnit
{
    /// <summary>
    /// Helpers that read the models of a storage unit.
    /// </summary>
    [Borland.Delphi.TUnitName("MvUtilsUnit")]
    public partial class TMvUtil
    {
        /// <summary>
        /// The model at a full address ("/root/years[1]/...") in the storage unit's model tree; nil when there is none.
        /// </summary>
        public static TMd GetModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Address)
        {
            return AppStorageUnit.ModelManager.GetModelWithAddress(Address);
        }

        /// <summary>
        /// The value of the boolean cell in column ColId, row Row of the grid (rows counted from 1, as the grid shows them).
        /// </summary>
        public static bool GetGridCellBoolValue(TGridMd Grid, string ColId, int Row)
        {
            return ((TBoolMd)((TColMd)Grid.FindModel(ColId, false)).get_Value(Row - 1)).Value;
        }

        /// <summary>How a date cell is written out.</summary>
        public enum TDateStyle
        {
            dsShortDate
        }

        /// <summary>The grid at a full address in the storage unit's model tree; nil when there is none (or it is no grid).</summary>
        public static TGridMd GetGridModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Address)
        {
            return GetModel(AppStorageUnit, Address) as TGridMd;
        }

        /// <summary>The model at Address below the year at YearAddress ("/root/years[1]/" + "audit-template/..."); nil when there is none.</summary>
        public static TMd GetModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string YearAddress, string Address)
        {
            return AppStorageUnit.ModelManager.GetModelWithAddress(new TAddress(YearAddress, Address, TAddress.TYesNo.No).GetAsString());
        }

        /// <summary>The text of the cell in column ColId, row Row of the grid (rows counted from 1).</summary>
        public static string GetGridCellStrValue(TGridMd Grid, string ColId, int Row)
        {
            return ((TStrMd)((TColMd)Grid.FindModel(ColId, false)).get_Value(Row - 1)).Value;
        }

        /// <summary>The number in the cell in column ColId, row Row of the grid (rows counted from 1).</summary>
        public static double GetGridCellFloatValue(TGridMd Grid, string ColId, int Row)
        {
            return ((TFloatMd)((TColMd)Grid.FindModel(ColId, false)).get_Value(Row - 1)).Value;
        }

        /// <summary>The integer in the cell in column ColId, row Row of the grid (rows counted from 1).</summary>
        public static int GetGridCellIntValue(TGridMd Grid, string ColId, int Row)
        {
            return ((TIntMd)((TColMd)Grid.FindModel(ColId, false)).get_Value(Row - 1)).Value;
        }

        /// <summary>
        /// The date in the cell in column ColId, row Row of the grid (rows counted from 1) written in Style (the short date
        /// format); "" for a date not given or 0.
        /// </summary>
        public static string GetGridCellDateValue(TDateStyle Style, TGridMd Grid, string ColId, int Row)
        {
            TDateMd Cell = (TDateMd)((TColMd)Grid.FindModel(ColId, false)).get_Value(Row - 1);
            return !Cell.Defined || Cell.Value.Value == 0 ? "" : Borland.Vcl.Units.SysUtils.FormatDateTime(Borland.Vcl.Units.SysUtils.ShortDateFormat, Cell.Value);
        }

        /// <summary>
        /// Sets the number cell in column ColId, row Row of the grid (rows counted from 1).
        /// </summary>
        public static void SetGridCell(TGridMd Grid, string ColId, int Row, double Value)
        {
            ((TFloatMd)((TColMd)Grid.FindModel(ColId, false)).get_Value(Row - 1)).Value = Value;
        }

        /// <summary>Sets the text cell in column ColId, row Row of the grid (rows counted from 1).</summary>
        public static void SetGridCell(TGridMd Grid, string ColId, int Row, string Value)
        {
            ((TStrMd)((TColMd)Grid.FindModel(ColId, false)).get_Value(Row - 1)).Value = Value;
        }

        /// <summary>Sets the date cell in column ColId, row Row of the grid (rows counted from 1).</summary>
        public static void SetGridCell(TGridMd Grid, string ColId, int Row, Borland.Delphi.TDateTime Value)
        {
            ((TDateMd)((TColMd)Grid.FindModel(ColId, false)).get_Value(Row - 1)).Value = Value;
        }

        /// <summary>Sets the integer cell in column ColId, row Row of the grid (rows counted from 1).</summary>
        public static void SetGridCell(TGridMd Grid, string ColId, int Row, int Value)
        {
            ((TIntMd)((TColMd)Grid.FindModel(ColId, false)).get_Value(Row - 1)).Value = Value;
        }

        /// <summary>Sets the boolean cell in column ColId, row Row of the grid (rows counted from 1).</summary>
        public static void SetGridCell(TGridMd Grid, string ColId, int Row, bool Value)
        {
            ((TBoolMd)((TColMd)Grid.FindModel(ColId, false)).get_Value(Row - 1)).Value = Value;
        }

        /// <summary>The storage unit whose model tree holds Model; nil when it is in none.</summary>
        public static BaseAppStorageUnit.TBaseAppStorageUnit GetAppStorageUnitFromModel(TMd Model)
        {
            return Model == null ? null : BaseAppStorageUnit.TBaseAppStorageUnit.FindOwner(Model.ModelManager);
        }
    }
}
