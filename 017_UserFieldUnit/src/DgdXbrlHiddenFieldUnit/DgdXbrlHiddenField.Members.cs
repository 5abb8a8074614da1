using XbrlEnumValueDefinitionUnit;

namespace DgdXbrlHiddenFieldUnit
{
    /// <summary>
    /// The hidden XBRL fields of the sections of a written template, in order; a section refers to its fields by the
    /// reference AddHiddenFields gives.
    /// </summary>
    public partial class TDgdXbrlHiddenFieldList
    {
        /// <summary>
        /// Adds copies of the fields; the reference is their indexes in this list, comma separated.
        /// </summary>
        public string AddHiddenFields(TXbrlEnumValueDefinitionList aList)
        {
            string Result = "";
            for (int i = 0; i < aList.Count; i++)
                Result = Result + (i > 0 ? "," : "") + Add(aList.get_Items(i).CreateCopy());
            return Result;
        }
    }
}
