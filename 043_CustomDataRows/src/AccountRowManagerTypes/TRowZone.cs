using Borland.Delphi;

namespace AccountRowManagerTypes
{
    /// <summary>
    /// Where a dragged row goes relative to the row it is dropped on.
    /// </summary>
    [TUnitName("AccountRowManagerTypes")]
    public enum TRowZone : byte
    {
        rzBefore = 0,
        rzAsChild = 1,
        rzAfter = 2,
    }

    /// <summary>
    /// The zones a drop target offers (rzNone: none, the drop is refused).
    /// </summary>
    [System.Flags]
    [TUnitName("AccountRowManagerTypes")]
    [TSetElementType(typeof(TRowZone))]
    public enum TRowZones : byte
    {
        rzNone = 0,
        rzBefore = 1,
        rzAsChild = 2,
        rzAfter = 4,
        // Before or after the row, not under it.
        rzOutside = rzBefore | rzAfter,
    }
}
