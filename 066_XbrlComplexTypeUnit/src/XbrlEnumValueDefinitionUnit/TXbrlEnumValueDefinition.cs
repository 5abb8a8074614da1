using System;
using Borland.Delphi;
using XbrlValueDefinitionUnit;

namespace XbrlEnumValueDefinitionUnit
{
    /// <summary>
    /// An enumerated (hidden) XBRL field of a template section: its caption, the value definitions of the field itself
    /// and those of its values. A copy owns copies of both lists.
    /// </summary>
    [TUnitName("XbrlEnumValueDefinitionUnit")]
    public class TXbrlEnumValueDefinition : IDisposable
    {
        internal string FCaption = "";
        internal TXbrlValueDefinitionList FFieldDefinitions = new TXbrlValueDefinitionList(true);
        internal TXbrlValueDefinitionList FValueDefinitions = new TXbrlValueDefinitionList(true);
        protected internal bool Disposed_;

        public string Caption
        {
            get { return FCaption; }
            set { FCaption = value ?? ""; }
        }

        public TXbrlValueDefinitionList FieldDefinitions
        {
            get { return FFieldDefinitions; }
        }

        public TXbrlValueDefinitionList ValueDefinitions
        {
            get { return FValueDefinitions; }
        }

        /// <summary>Takes over the other field's caption and copies of its definitions.</summary>
        public void Assign(TXbrlEnumValueDefinition Source)
        {
            FCaption = Source.FCaption;
            FFieldDefinitions.Assign(Source.FFieldDefinitions);
            FValueDefinitions.Assign(Source.FValueDefinitions);
        }

        public TXbrlEnumValueDefinition CreateCopy()
        {
            TXbrlEnumValueDefinition Result = (TXbrlEnumValueDefinition)Activator.CreateInstance(GetType());
            Result.Assign(this);
            return Result;
        }

        /// <summary>
        /// Reads the field from its node: the "caption" attribute, the field's definitions in a "field-definitions" child and
        /// its values' in a "value-definitions" child.
        /// </summary>
        public void Load(Borland.Vcl.IXMLNode aNode)
        {
            FCaption = Convert.ToString(aNode.GetAttribute("caption"));
            Borland.Vcl.IXMLNode Node = aNode.GetChildNodes().FindNode("field-definitions");
            if (Node != null)
                FFieldDefinitions.Load(Node);
            Node = aNode.GetChildNodes().FindNode("value-definitions");
            if (Node != null)
                FValueDefinitions.Load(Node);
        }

        /// <summary>Writes the field to its node as Load reads it.</summary>
        public void Save(Borland.Vcl.IXMLNode aNode)
        {
            aNode.SetAttribute("caption", FCaption);
            FFieldDefinitions.Save(aNode.AddChild("field-definitions", -1));
            FValueDefinitions.Save(aNode.AddChild("value-definitions", -1));
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FFieldDefinitions.Free();
                FValueDefinitions.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
