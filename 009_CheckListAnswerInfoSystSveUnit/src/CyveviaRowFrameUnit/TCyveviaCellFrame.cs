using Borland.Delphi;
using FrameTypesUnit;

namespace CyveviaRowFrameUnit
{
    /// <summary>A cell of a row frame: it reaches from the previous cell's end (the left margin for the first) to EndPosition (mm), with its border lines.</summary>
    [TUnitName("CyveviaRowFrameUnit")]
    public class TCyveviaCellFrame
    {
        public int EndPosition;
        public TBorderSet Borders;
    }
}
