using Borland.Delphi;

namespace ReportTypesUnit
{
    /// <summary>
    /// How far NewRow moves down, in rows of the current row's height: compressed half a row, normal one,
    /// one and a half, double two; custom one, with the gap the caller gives (NewRow(spacing, distance)). Some callers name a spacing in a way of their own: the later names stand for the spacing their use suggests, which is not shown for certain.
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
        rsAuto = rsNormal,
        rsEmpty = rsNormal,
        rspAllignTop = rsNormal,
        rsCustom = 4,
        RowSpacingFat = rsOneAndHalf,
        rspDottedLine = rsCustom,
        TRS_Smaller = rsNormal,
        TRS_Medium = rsOneAndHalf,
        rsSimpleIfNotLastRowInPage = rsNormal,
        ssHalfLine = rsNormal,
        rsShort = rsCompressed,
        rsMedium = rsOneAndHalf
    }
}
