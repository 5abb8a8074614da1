/*
 * Declares a linkbase item that is created either from an address label with a creation mode or
 * from an XML node.
 */
using Borland.Vcl;
using XbrlPackageTypes;

namespace XbrlLinkbaseItemUnit
{
    public partial class TXbrlLinkbaseItem : TXbrlBaseObject, IXbrlLinkbaseItem
    {
        public enum TCreateKind { cpReuse, cpCreate, cpCreateFromNode }

        /// <summary>
        /// This constructor is protected internal, so only derived types or code in the same
        /// assembly can call it. The mode defaults to cpReuse.
        /// </summary>
        protected internal TXbrlLinkbaseItem(
            string aAddressLabel,
            TCreateKind aCreate = TCreateKind.cpReuse)
            : base()
        {
            
        }

        public TXbrlLinkbaseItem(
            Borland.Vcl.IXMLNode aNode)
            : base()
        {

        }
    }
}
