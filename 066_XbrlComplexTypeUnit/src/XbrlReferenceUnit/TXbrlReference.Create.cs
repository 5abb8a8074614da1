using Borland.Vcl;

namespace XbrlReferenceUnit
{
    public partial class TXbrlReference
    {
        /// <summary>
        /// Made from its node in the linkbase.
        /// </summary>
        public TXbrlReference(IXMLNode aNode) : base(aNode)
        {
        }
    }
}
