using Borland.Delphi;

namespace NjXMLAddressManagerUnit
{
    /// <summary>
    /// A walk over the addresses of a template node: the addresses (AddressManager, replaced by what the walk hands
    /// back) and the callback each address is given to.
    /// </summary>
    [TUnitName("NjXMLAddressManagerUnit")]
    public class TNjXmlAddressConverter
    {
        internal TNjXMLAddressManager FAddressManager;
        internal TIterateAddressesExCallback FCallback;

        public TNjXmlAddressConverter(TNjXMLAddressManager aAddressManager, TIterateAddressesExCallback aCallback)
        {
            FAddressManager = aAddressManager;
            FCallback = aCallback;
        }

        public TNjXMLAddressManager AddressManager
        {
            get { return FAddressManager; }
        }

        public TIterateAddressesExCallback Callback
        {
            get { return FCallback; }
        }
    }
}
