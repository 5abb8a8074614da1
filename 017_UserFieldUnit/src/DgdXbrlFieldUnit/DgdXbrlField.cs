using Borland.Delphi;
using XbrlValueDefinitionUnit;

namespace DgdXbrlFieldUnit
{
    [TUnitName("DgdXbrlFieldUnit")]
    public class TDgdXbrlField : TXbrlValueDefinition
    {

    }

    [TUnitName("DgdXbrlFieldUnit")]
    public class TDgdXbrlFieldList : TXbrlValueDefinitionList
    {

    }
}
