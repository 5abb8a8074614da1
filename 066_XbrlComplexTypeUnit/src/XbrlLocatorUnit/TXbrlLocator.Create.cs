using Borland.Vcl;

namespace XbrlLocatorUnit
{
    public partial class TXbrlLocator
    {
        /// <summary>
        /// Made from its node in the linkbase.
        /// </summary>
        public TXbrlLocator(IXMLNode aNode) : base(aNode)
        {
        }
    }
}
