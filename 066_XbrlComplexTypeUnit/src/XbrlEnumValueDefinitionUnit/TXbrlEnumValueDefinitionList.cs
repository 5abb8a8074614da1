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
    }
}
