using Borland.Vcl;

namespace NjXMLAddressManagerUnit
{
    public partial class TXMLAddress
    {
        public TXMLAddress() : this("")
        {
        }

        /// <summary>
        /// Reads an address as Write writes it (its description as a stream string).
        /// </summary>
        public void Read(TStream Stream)
        {
            ParseDescription(CyveviaSystemUtils.TStreamHelper.ReadString(Stream));
        }

        public void Write(TStream Stream)
        {
            CyveviaSystemUtils.TStreamHelper.WriteString(Stream, ToString());
        }
    }
}
