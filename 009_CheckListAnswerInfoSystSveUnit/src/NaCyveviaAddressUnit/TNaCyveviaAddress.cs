using Borland.Delphi;
using Borland.Vcl;
using CyveviaAddressUnit;

namespace NaCyveviaAddressUnit
{
    /// <summary>
    /// The address of a named value of the customer's file ("name", "ssn", ...): a user field or a report field
    /// points at it by that name. Saved as its factory id and the "address" attribute.
    /// </summary>
    [TUnitName("NaCyveviaAddressUnit")]
    public class TNaCyveviaAddress : TCyveviaAddress
    {
        public const string cFactoryId = "NA";

        public string Address = "";

        public TNaCyveviaAddress()
        {
        }

        public TNaCyveviaAddress(string aAddress)
        {
            Address = aAddress ?? "";
        }

        public override string GetFactoryId()
        {
            return cFactoryId;
        }

        public override string GetAsDebugString()
        {
            return cFactoryId + ":" + Address;
        }

        public override void DoSaveToXmlNode(IXMLNode ParentNode)
        {
            ParentNode.SetAttribute("address", Address);
        }

        public override void LoadFromXmlNode(IXMLNode RootElement)
        {
            Address = RootElement.HasAttribute("address") ? System.Convert.ToString(RootElement.GetAttribute("address")) : "";
        }

        static TNaCyveviaAddress()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.NaCyveviaAddressUnit).TypeHandle);
        }
    }
}
