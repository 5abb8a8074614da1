/*
 * Holds a model address as a single string. The string is saved to and loaded from the XML
 * attribute "address", shown unchanged as the debug string, and tied to the "MV" address factory.
 */
using Borland.Delphi;
using Borland.Vcl;
using CyveviaAddressUnit;

namespace MvCyveviaAddressFactoryUnit
{
    /// <summary>An address in a model manager's tree (MvModelUnit's address form, e.g. "/root/name").</summary>
    [TUnitName("MvCyveviaAddressFactoryUnit")]
    public class TMvCyveviaAddress : TCyveviaAddress
    {
        public string Address = "";

        public override string GetFactoryId()
        {
            return TMvCyveviaAddressFactory.cFactoryId;
        }

        public override string GetAsDebugString()
        {
            return Address;
        }

        public override void DoSaveToXmlNode(IXMLNode ParentNode)
        {
            ParentNode.SetAttribute("address", Address);
        }

        public override void LoadFromXmlNode(IXMLNode RootElement)
        {
            // Address is never left null here: a null conversion result falls back to the empty
            // string.
            Address = System.Convert.ToString(RootElement.GetAttribute("address")) ?? "";
        }
    }
}
