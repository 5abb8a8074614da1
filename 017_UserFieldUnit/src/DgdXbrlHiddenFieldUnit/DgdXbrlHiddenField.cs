using Borland.Delphi;
using XbrlEnumValueDefinitionUnit;

namespace DgdXbrlHiddenFieldUnit
{
    [TUnitName("DgdXbrlHiddenFieldUnit")]
    public partial class TDgdXbrlHiddenField : TXbrlEnumValueDefinition
    {

    }

    [TUnitName("DgdXbrlHiddenFieldUnit")]
    public partial class TDgdXbrlHiddenFieldList : TXbrlEnumValueDefinitionList
    {

    }
}
