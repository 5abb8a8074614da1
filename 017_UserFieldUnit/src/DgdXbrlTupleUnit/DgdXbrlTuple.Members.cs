using Borland.Vcl;
using XbrlValueBaseUnit;
using XbrlTupleValueDefinitionUnit;

namespace DgdXbrlTupleUnit
{
    public partial class TDgdXbrlTuple
    {
        public TDgdXbrlTuple(IXMLNode aNode, TXbrlValueBase.TCopyMode aMode) : base(aNode, aMode)
        {
        }
    }

    /// <summary>
    /// The XBRL tuple definitions of the sections of a written template, in order; a section refers to its
    /// definitions by the reference AddTupleDefinitions gives.
    /// </summary>
    public partial class TDgdXbrlTupleList
    {
        public TDgdXbrlTupleList() : base(true)
        {
        }

        /// <summary>
        /// Adds copies of the definitions; the reference is their indexes in this list, comma separated.
        /// </summary>
        public string AddTupleDefinitions(TXbrlTupleValueDefinitionList aList)
        {
            return DgdXbrlFieldUnit.TDgdXbrlRefs.AddAll(this, aList);
        }
    }
}
