using Borland.Delphi;
using XbrlTupleValueDefinitionUnit;

namespace DgdXbrlTupleUnit
{
    [TUnitName("DgdXbrlTupleUnit")]
    public partial class TDgdXbrlTuple : TXbrlTupleValueDefinition
    {

    }

    [TUnitName("DgdXbrlTupleUnit")]
    public partial class TDgdXbrlTupleList : TXbrlTupleValueDefinitionList
    {

    }
}
