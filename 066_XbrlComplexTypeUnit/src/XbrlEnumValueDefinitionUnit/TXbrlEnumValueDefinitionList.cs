using System;
using Borland.Delphi;
using Borland.Vcl;

namespace XbrlEnumValueDefinitionUnit
{
    /// <summary>
    /// The enumerated (hidden) fields of a template section; the list owns them, a copy owns copies.
    /// </summary>
    [TUnitName("XbrlEnumValueDefinitionUnit")]
    public class TXbrlEnumValueDefinitionList : TObjectList
    {
        public TXbrlEnumValueDefinitionList() : base(true)
        {
        }

        public new TXbrlEnumValueDefinition get_Items(int Index)
        {
            return (TXbrlEnumValueDefinition)base.get_Items(Index);
        }

        public TXbrlEnumValueDefinitionList CreateCopy()
        {
            TXbrlEnumValueDefinitionList Result = (TXbrlEnumValueDefinitionList)Activator.CreateInstance(GetType());
            for (int i = 0; i < Count; i++)
                Result.Add(get_Items(i).CreateCopy());
            return Result;
        }

        /// <summary>Adds a field for each "field" child of the node.</summary>
        public void Load(IXMLNode aNode)
        {
            IXMLNodeList Nodes = aNode.GetChildNodes();
            for (int I = 0; I < Nodes.GetCount(); I++)
            {
                if (Nodes.Get(I).GetNodeName() != "field")
                    continue;
                TXbrlEnumValueDefinition Field = new TXbrlEnumValueDefinition();
                Field.Load(Nodes.Get(I));
                Add(Field);
            }
        }

        /// <summary>Writes each field as a "field" child of the node, as Load reads them.</summary>
        public void Save(IXMLNode aNode)
        {
            for (int I = 0; I < Count; I++)
                get_Items(I).Save(aNode.AddChild("field", -1));
        }
    }
}
