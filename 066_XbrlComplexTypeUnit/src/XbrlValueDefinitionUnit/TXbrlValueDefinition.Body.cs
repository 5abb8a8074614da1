using System.Runtime.InteropServices;
using Borland.Vcl;
using XbrlExportElementSettingUnit;
using XbrlValueBaseUnit;

namespace XbrlValueDefinitionUnit
{
    public partial class TXbrlValueDefinition
    {
        public TXbrlValueDefinition(int aTaxonomyUniqueId, TXbrlExportElementSetting aElementSetting) : base(aTaxonomyUniqueId, aElementSetting)
        {
        }

        public TXbrlValueDefinition([In] IXMLNode aNode, [In] TCopyMode aMode = TCopyMode.evDeepCopy) : base(aNode, aMode)
        {
            LoadDefinition(aNode);
        }
    }

    [Borland.Delphi.TUnitName("XbrlValueDefinitionUnit")]
    public partial class TXbrlValueDefinitionList : TXbrlValueBaseList
    {
        public TXbrlValueDefinitionList(bool aOwnsObjects) : base(aOwnsObjects)
        {
        }

        protected internal override TXbrlValueBase CreateChild(TXbrlExportElementSetting aElementSetting)
        {
            return new TXbrlValueDefinition(-1, aElementSetting);
        }

        protected internal override TXbrlValueBase CreateChildOnLoad([In] IXMLNode aNode)
        {
            return new TXbrlValueDefinition(aNode, TXbrlValueBase.TCopyMode.evDeepCopy);
        }

        /// <summary>
        /// The copy owns copies of the definitions (as TXbrlTupleValueDefinitionList.CreateCopy).
        /// </summary>
        public TXbrlValueDefinitionList CreateCopy()
        {
            TXbrlValueDefinitionList Result = new TXbrlValueDefinitionList(true);
            Result.Assign(this);
            return Result;
        }
    }
}
