/*
 * A constructor that hands its row manager to the base row constructor unchanged.
 */
using RowUnit;

namespace XbrlPresentationTreeUnit
{
    public partial class TLinkbaseContentRow
    {
        public TLinkbaseContentRow(TCustomRowManager aRowManager) : base(aRowManager)
        {
        }
    }
}
