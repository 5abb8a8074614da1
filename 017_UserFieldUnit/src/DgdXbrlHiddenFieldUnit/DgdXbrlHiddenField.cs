using Borland.Delphi;
using XbrlEnumValueDefinitionUnit;

namespace DgdXbrlHiddenFieldUnit
{
    [TUnitName("DgdXbrlHiddenFieldUnit")]
    public class TDgdXbrlHiddenField : TXbrlEnumValueDefinition
    {

    }

    [TUnitName("DgdXbrlHiddenFieldUnit")]
    public class TDgdXbrlHiddenFieldList : TXbrlEnumValueDefinitionList
    {

    }
}
