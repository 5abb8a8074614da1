using Borland.Delphi;
using Borland.Vcl;

namespace CyveviaAddressInterfaceUnit
{
    /// <summary>
    /// An address that a report field points at; each kind is made by its address factory and
    /// carries that factory's id.
    /// </summary>
    [TUnitName("CyveviaAddressInterfaceUnit")]
    public interface ICyveviaAddress
    {
        /// <summary>The object behind the address (callers cast it to the address class).</summary>
        object GetAsObject();

        string GetFactoryId();

        /// <summary>A copy of the address.</summary>
        ICyveviaAddress Duplicate();

        /// <summary>The address as readable text, for messages.</summary>
        string GetAsDebugString();

        /// <summary>Writes the address (with its factory id) into the node; TCyveviaAddressManager.GetAddress reads it back.</summary>
        void SaveToXmlNode(IXMLNode Node);

        void LoadFromXmlNode(IXMLNode RootElement);
    }
}
