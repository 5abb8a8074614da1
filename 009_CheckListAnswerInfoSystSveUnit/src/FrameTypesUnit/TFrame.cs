using Borland.Delphi;

namespace FrameTypesUnit
{
    /// <summary>The edges of a cell of a row frame, each a bit of a TBorderSet (left 1, top 2, right 4, bottom 8).</summary>
    [TUnitName("FrameTypesUnit")]
    public enum TFrame : byte
    {
        ableft = TBorderSet.bsLeft,
        abtop = TBorderSet.bsTop,
        abright = TBorderSet.bsRight,
        abbottom = TBorderSet.bsBottom
    }
}
