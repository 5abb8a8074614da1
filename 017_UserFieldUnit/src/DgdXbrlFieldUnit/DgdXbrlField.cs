using Borland.Delphi;
using XbrlValueDefinitionUnit;

namespace DgdXbrlFieldUnit
{
    [TUnitName("DgdXbrlFieldUnit")]
    public partial class TDgdXbrlField : TXbrlValueDefinition
    {

    }

    [TUnitName("DgdXbrlFieldUnit")]
    public partial class TDgdXbrlFieldList : TXbrlValueDefinitionList
    {

    }
}
