using Borland.Delphi;

namespace DelfViewBridgeUnit
{
    /// <summary>The bridge between a Delf form's view and the page control that shows its pages: the page shown.</summary>
    [TUnitName("DelfViewBridgeUnit")]
    public class TDelfViewBridge
    {
        int FPageIndex;

        /// <summary>The number of the page shown.</summary>
        public int GetPageIndex()
        {
            return FPageIndex;
        }

        public void SetPageIndex(int Value)
        {
            FPageIndex = Value;
        }
    }
}
