using Borland.Delphi;
using Borland.Vcl;
using CyveviaAddressInterfaceUnit;

namespace CyveviaAddressUnit
{
    /// <summary>
    /// The base of the address kinds: an address is saved in an XML node as its factory id
    /// (attribute "factory") and what the kind writes in DoSaveToXmlNode.
    /// </summary>
    [TUnitName("CyveviaAddressUnit")]
    public abstract class TCyveviaAddress : ICyveviaAddress
    {
        public const string cFactoryAttribute = "factory";

        public object GetAsObject()
        {
            return this;
        }

        public abstract string GetFactoryId();

        public virtual string GetAsDebugString()
        {
            return GetFactoryId();
        }

        public void SaveToXmlNode(IXMLNode Node)
        {
            Node.SetAttribute(cFactoryAttribute, GetFactoryId());
            DoSaveToXmlNode(Node);
        }

        public virtual void DoSaveToXmlNode(IXMLNode ParentNode)
        {
        }

        public virtual void LoadFromXmlNode(IXMLNode RootElement)
        {
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        static TCyveviaAddress()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.CyveviaAddressUnit).TypeHandle);
        }
    }
}
