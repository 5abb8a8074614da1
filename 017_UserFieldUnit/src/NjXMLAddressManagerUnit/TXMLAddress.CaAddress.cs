/*
 * Keeps an address's kind and Cyvevia address as plain fields. ParseDescription clears the Cyvevia
 * address and sets both only for a ca-address description.
 */
using CyveviaAddressInterfaceUnit;

namespace NjXMLAddressManagerUnit
{
    public partial class TXMLAddress
    {
        internal TXMLAddressKind FKind;
        internal ICyveviaAddress FCaAddress;

        public TXMLAddressKind Kind
        {
            get { return FKind; }
            set { FKind = value; }
        }

        /// <summary>
        /// The Cyvevia address of an akCA address.
        /// </summary>
        public ICyveviaAddress CaAddress
        {
            get { return FCaAddress; }
            // ToString writes this address only while Kind is akCA; otherwise it returns the kept
            // description.
            set { FCaAddress = value; }
        }
    }
}
