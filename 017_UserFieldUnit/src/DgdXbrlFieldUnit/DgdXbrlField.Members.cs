using Borland.Vcl;
using XbrlValueBaseUnit;
using XbrlValueDefinitionUnit;

namespace DgdXbrlFieldUnit
{
    public partial class TDgdXbrlField
    {
        public TDgdXbrlField(int aTaxonomyUniqueId, XbrlExportElementSettingUnit.TXbrlExportElementSetting aElementSetting) : base(aTaxonomyUniqueId, aElementSetting)
        {
        }

        public TDgdXbrlField(IXMLNode aNode, TXbrlValueBase.TCopyMode aMode = TXbrlValueBase.TCopyMode.evDeepCopy) : base(aNode, aMode)
        {
        }
    }

    /// <summary>
    /// The XBRL field definitions of the sections of a written template, in order; a section refers to its
    /// definitions by the reference AddFieldList gives.
    /// </summary>
    public partial class TDgdXbrlFieldList
    {
        public TDgdXbrlFieldList() : base(true)
        {
        }

        protected internal override TXbrlValueBase CreateChild(XbrlExportElementSettingUnit.TXbrlExportElementSetting aElementSetting)
        {
            return new TDgdXbrlField(0, aElementSetting);
        }

        protected internal override TXbrlValueBase CreateChildOnLoad(IXMLNode aNode)
        {
            return new TDgdXbrlField(aNode);
        }

        /// <summary>
        /// Adds copies of the definitions; the reference is their indexes in this list, comma separated.
        /// </summary>
        public string AddFieldList(TXbrlValueDefinitionList aList)
        {
            return TDgdXbrlRefs.AddAll(this, aList);
        }
    }

    internal static class TDgdXbrlRefs
    {
        internal static string AddAll(TXbrlValueBaseList aTarget, TXbrlValueBaseList aSource)
        {
            string Result = "";
            for (int i = 0; i < aSource.Count; i++)
                Result = Result + (i > 0 ? "," : "") + aTarget.Add(aSource[i], true);
            return Result;
        }
    }
}
