using Borland.Vcl;

namespace XbrlLabelUnit
{
    public partial class TXbrlLabel
    {
        /// <summary>
        /// Made from its node in the linkbase.
        /// </summary>
        public TXbrlLabel(IXMLNode aNode) : base(aNode)
        {
        }
    }
}
