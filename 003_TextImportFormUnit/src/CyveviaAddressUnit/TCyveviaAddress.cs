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

        private readonly string FFactoryId;

        protected TCyveviaAddress()
        {
        }

        /// <summary>An address of the factory's kind (its factory id kept: GetFactoryId).</summary>
        protected TCyveviaAddress(string FactoryId)
        {
            FFactoryId = FactoryId;
        }

        public object GetAsObject()
        {
            return this;
        }

        public virtual string GetFactoryId()
        {
            return FFactoryId;
        }

        /// <summary>A copy of the address (a kind whose values are objects of their own copies them too).</summary>
        public virtual ICyveviaAddress Duplicate()
        {
            return (ICyveviaAddress)MemberwiseClone();
        }

        /// <summary>Below 0 when this address sorts before the other, above when after: first by their factory ids (a kind compares its values).</summary>
        public virtual int Compare(ICyveviaAddress CyveviaAddress)
        {
            return string.CompareOrdinal(GetFactoryId(), CyveviaAddress.GetFactoryId());
        }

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
