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

        public TXbrlEnumValueDefinition CreateCopy()
        {
            TXbrlEnumValueDefinition Result = (TXbrlEnumValueDefinition)Activator.CreateInstance(GetType());
            Result.FCaption = FCaption;
            Result.FFieldDefinitions.Assign(FFieldDefinitions);
            Result.FValueDefinitions.Assign(FValueDefinitions);
            return Result;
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
