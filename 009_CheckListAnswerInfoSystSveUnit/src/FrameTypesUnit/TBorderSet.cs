using System;
using Borland.Delphi;

namespace FrameTypesUnit
{
    /// <summary>The lines drawn around a cell of a row frame (a Delphi set: left 1, top 2, right 4, bottom 8 — the values the callers cast; bsMiddle, a table row between its first and last, has neither top nor bottom).</summary>
    [TUnitName("FrameTypesUnit")]
    [Flags]
    public enum TBorderSet : byte
    {
        bsMiddle = 0,
        bsLeft = 1,
        bsTop = 2,
        bsRight = 4,
        bsBottom = 8,
        bsNoLines = bsMiddle,
        bsRightBottom = bsRight | bsBottom,
        bsTopRightBottom = bsTop | bsRight | bsBottom,
        brdsTopLeft = bsTop | bsLeft,
        brdsTopRight = bsTop | bsRight,
        brdsAll = bsLeft | bsTop | bsRight | bsBottom
    }
}
