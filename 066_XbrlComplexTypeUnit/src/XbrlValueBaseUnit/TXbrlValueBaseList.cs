/*
 * Holds XBRL values, copies whole lists and moves them to and from XML. Add with aCopy and Assign
 * get their copies from the subclass's CreateChild. Load reads the list type and field reference,
 * then rebuilds each "value" child through CreateChildOnLoad. Save writes the same layout back.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using XbrlExportElementSettingUnit;

namespace XbrlValueBaseUnit
{
    /// <summary>
    /// A list of XBRL values; each is saved in a "value" child of the list's node and made again
    /// by CreateChildOnLoad.
    /// </summary>
    [TUnitName("XbrlValueBaseUnit")]
    public abstract partial class TXbrlValueBaseList : TObjectList
    {
        protected TXbrlValueBaseList(bool aOwnsObjects) : base(aOwnsObjects)
        {
        }

        protected internal object GetInstance()
        {
            return this;
        }

        public new TXbrlValueBase this[int Index]
        {
            get { return (TXbrlValueBase)get_Items(Index); }
        }

        /// <summary>
        /// Subclasses make an empty item of their own kind for an element setting. Add then copies
        /// the source item into it.
        /// </summary>
        protected internal abstract TXbrlValueBase CreateChild(TXbrlExportElementSetting aElementSetting);

        /// <summary>
        /// Subclasses rebuild one item from a "value" node. Load adds the result as it is, without
        /// copying it.
        /// </summary>
        protected internal abstract TXbrlValueBase CreateChildOnLoad([In] IXMLNode aNode);

        /// <summary>
        /// Adds the item itself, or with aCopy a copy of it that this list makes.
        /// </summary>
        public int Add(TXbrlValueBase aItem, bool aCopy)
        {
            if (aCopy)
            {
                // The copy comes from this list's CreateChild, so its class is the one this list
                // makes, whatever list aItem came from.
                TXbrlValueBase Copy = CreateChild(aItem.ExportElementSetting);
                Copy.Assign(aItem);
                aItem = Copy;
            }
            return base.Add(aItem);
        }

        public void Assign(TXbrlValueBaseList Source)
        {
            // Clear comes first, or the source's items would be appended after the old ones. The
            // field reference is a Duplicate, not the same object.
            Clear();
            FListType = Source.FListType;
            FFieldReference = Source.FFieldReference == null ? null : Source.FFieldReference.Duplicate();
            for (int I = 0; I < Source.Count; I++)
                Add(Source[I], true);
        }

        public void Load([In] IXMLNode aNode)
        {
            LoadFieldReference(aNode);
            IXMLNodeList Nodes = aNode.GetChildNodes();
            // Only children named "value" become items, so "field-reference" and other children
            // are skipped. Nothing is cleared, so loading into a non-empty list appends.
            for (int I = 0; I < Nodes.GetCount(); I++)
            {
                IXMLNode Node = Nodes.Get(I);
                if (Node.GetNodeName() == "value")
                    base.Add(CreateChildOnLoad(Node));
            }
        }

        public void Save([In] IXMLNode aNode)
        {
            // The list-type attribute and field reference come before the values, and each value
            // gets a new "value" child in list order.
            SaveFieldReference(aNode);
            for (int I = 0; I < Count; I++)
                this[I].Save(aNode.AddChild("value", -1));
        }
    }
}
