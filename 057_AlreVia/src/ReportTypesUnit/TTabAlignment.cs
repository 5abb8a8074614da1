using Borland.Delphi;

namespace ReportTypesUnit
{
    /// <summary>
    /// How a printed text stands to its x position: it starts there (left), ends there (right) or is
    /// centred on it. The callers name the same values in several ways; the later names repeat the first ones.
    /// The order is the one the print units' numeric casts show: 0 left, 1 centre, 2 right.
    /// </summary>
    [TUnitName("ReportTypesUnit")]
    public enum TTabAlignment : byte
    {
        taLeft,
        taCenter,
        taRight,
        Left = taLeft,
        Right = taRight,
        taLeftJustify = taLeft,
        LeftAlign = taLeft,
        RightAlign = taRight,
        Tab_RIGHT = taRight,
        toLeft = taLeft,
        toRight = taRight,
        rtaLeft = taLeft,
        talLeft = taLeft,
        talRight = taRight,
        TA_Left = taLeft,
        taLeftAdjusted = taLeft,
        taRightAdjusted = taRight,
        taLeftAdjust = taLeft,
        taLeftAlignment = taLeft
    }
}
