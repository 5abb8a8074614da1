using System.Collections.Generic;
using Borland.Delphi;
using XbrlExportElementSettingUnit;

namespace XbrlExportSettingsUnit
{
    /// <summary>
    /// The export settings of one taxonomy: its element settings by reference name.
    /// </summary>
    [TUnitName("XbrlExportSettingsUnit")]
    public class TXbrlExportSettings
    {
        internal readonly Dictionary<string, TXbrlExportElementSetting> FElementSettings = new Dictionary<string, TXbrlExportElementSetting>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The element setting with this reference name, or null.
        /// </summary>
        public TXbrlExportElementSetting FindElementSetting(string aRefName)
        {
            TXbrlExportElementSetting Result;
            FElementSettings.TryGetValue(aRefName ?? "", out Result);
            return Result;
        }
    }
}
