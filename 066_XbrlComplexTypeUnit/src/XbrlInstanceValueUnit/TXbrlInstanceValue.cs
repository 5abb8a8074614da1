using Borland.Delphi;
using XbrlExportElementSettingUnit;
using XbrlValueBaseUnit;

namespace XbrlInstanceValueUnit
{
    /// <summary>
    /// A value of an XBRL instance, made from a definition.
    /// </summary>
    [TUnitName("XbrlInstanceValueUnit")]
    public class TXbrlInstanceValue : TXbrlValueBase
    {
        public TXbrlInstanceValue(int aTaxonomyUniqueId, TXbrlExportElementSetting aElementSetting) : base(aTaxonomyUniqueId, aElementSetting)
        {
        }
    }
}
