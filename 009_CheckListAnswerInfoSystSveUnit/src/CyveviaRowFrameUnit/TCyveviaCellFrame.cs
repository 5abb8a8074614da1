using Borland.Delphi;
using FrameTypesUnit;

namespace CyveviaRowFrameUnit
{
    /// <summary>
    /// A cell of a row frame: it reaches from the previous cell's end (the left margin for the first) to EndPosition (mm;
    /// 0: the right margin), with its border lines and a gray background of GrayBackground percent (0: none).
    /// </summary>
    [TUnitName("CyveviaRowFrameUnit")]
    public class TCyveviaCellFrame
    {
        public int EndPosition;
        public TBorderSet Borders;
        public double GrayBackground;
    }
}
