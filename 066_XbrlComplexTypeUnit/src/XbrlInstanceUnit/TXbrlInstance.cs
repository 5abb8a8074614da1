using System.Collections.Generic;
using Borland.Delphi;
using XbrlExportSettingsUnit;

namespace XbrlInstanceUnit
{
    /// <summary>
    /// An XBRL instance: the export settings of each taxonomy it reports in, by taxonomy unique id.
    /// </summary>
    [TUnitName("XbrlInstanceUnit")]
    public partial class TXbrlInstance
    {
        internal readonly Dictionary<int, TXbrlExportSettings> FExportSettings = new Dictionary<int, TXbrlExportSettings>();

        public TXbrlExportSettings this[int aTaxonomyUniqueId]
        {
            get
            {
                TXbrlExportSettings Result;
                FExportSettings.TryGetValue(aTaxonomyUniqueId, out Result);
                return Result;
            }
        }
    }
}
