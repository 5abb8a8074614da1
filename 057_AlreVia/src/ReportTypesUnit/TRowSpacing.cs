using Borland.Delphi;

namespace ReportTypesUnit
{
    /// <summary>
    /// How far NewRow moves down, in rows of the current row's height: compressed half a row, normal one,
    /// one and a half, double two; custom one, with the gap the caller gives (NewRow(spacing, distance)). The callers name the same values in several ways; the later names repeat the first ones.
    /// </summary>
    [TUnitName("ReportTypesUnit")]
    public enum TRowSpacing : byte
    {
        rsNormal,
        rsCompressed,
        rsOneAndHalf,
        rsDouble,
        // the report generator's names: a row with no more spacing than its own, and one with the gap the caller gives
        rsNone = rsNormal,
        rsSpecifiedDist = 4,
        Normal = rsNormal,
        Compressed = rsCompressed,
        rsSingle = rsNormal,
        rsSingleSpace = rsNormal,
        rsOneAndHalfSpace = rsOneAndHalf,
        rsThreeHalf = rsOneAndHalf,
        rsSingel = rsNormal,
        rsDoubleSpace = rsDouble,
        rsAuto = rsNormal,
        rsEmpty = rsNormal,
        rspAllignTop = rsNormal,
        rsCustom = 4,
        rsFixed = rsCustom,
        RowSpacingFat = rsOneAndHalf,
        rsValue = rsCustom,
        rspDottedLine = rsCustom,
        TRS_Smaller = rsNormal,
        TRS_Medium = rsOneAndHalf,
        rsSimpleIfNotLastRowInPage = rsNormal,
        ssHalfLine = rsNormal,
        ssCustom = rsCustom,
        rsShort = rsCompressed,
        rsMedium = rsOneAndHalf
    }
}
