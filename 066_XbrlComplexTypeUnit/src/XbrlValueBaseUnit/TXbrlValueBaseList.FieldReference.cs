using Borland.Vcl;
using CyveviaAddressInterfaceUnit;

namespace XbrlValueBaseUnit
{
    public abstract partial class TXbrlValueBaseList
    {
        internal TXbrlListType FListType;
        internal ICyveviaAddress FFieldReference;

        /// <summary>
        /// tTags: the list's own definitions tag the value; tFields: the definitions are read, as text, from the field the
        /// reference points at (the list itself holds none).
        /// </summary>
        public TXbrlListType ListType
        {
            get { return FListType; }
            set { FListType = value; }
        }

        public ICyveviaAddress FieldReference
        {
            get { return FFieldReference; }
            set { FFieldReference = value; }
        }

        /// <summary>Saved as the "list-type" attribute ("fields") and a "field-reference" child holding the address.</summary>
        internal void SaveFieldReference(IXMLNode aNode)
        {
            if (FListType == TXbrlListType.tFields)
                aNode.SetAttribute("list-type", "fields");
            if (FFieldReference != null)
                FFieldReference.SaveToXmlNode(aNode.AddChild("field-reference", -1));
        }

        internal void LoadFieldReference(IXMLNode aNode)
        {
            FListType = System.Convert.ToString(aNode.GetAttribute("list-type")) == "fields" ? TXbrlListType.tFields : TXbrlListType.tTags;
            IXMLNode Reference = aNode.GetChildNodes().FindNode("field-reference");
            FFieldReference = Reference == null ? null : CyveviaAddressManagerUnit.TCyveviaAddressManager.GetInstance().GetAddress(Reference);
        }
    }
}
