/*
 * Frees the address through the Delphi object helper.
 */
namespace NjXMLAddressManagerUnit
{
    public partial class TXMLAddress
    {
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
    }
}
