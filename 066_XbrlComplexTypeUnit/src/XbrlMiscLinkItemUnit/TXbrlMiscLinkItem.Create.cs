using Borland.Vcl;

namespace XbrlMiscLinkItemUnit
{
    public partial class TXbrlMiscLinkItem
    {
        /// <summary>
        /// Made from its node in the linkbase.
        /// </summary>
        public TXbrlMiscLinkItem(IXMLNode aNode) : base(aNode)
        {
        }
    }
}
