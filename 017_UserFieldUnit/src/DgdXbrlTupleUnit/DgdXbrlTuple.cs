using Borland.Delphi;
using XbrlTupleValueDefinitionUnit;

namespace DgdXbrlTupleUnit
{
    [TUnitName("DgdXbrlTupleUnit")]
    public class TDgdXbrlTuple : TXbrlTupleValueDefinition
    {

    }

    [TUnitName("DgdXbrlTupleUnit")]
    public class TDgdXbrlTupleList : TXbrlTupleValueDefinitionList
    {

    }
}
