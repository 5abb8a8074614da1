using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;
using XbrlExportElementSettingUnit;

namespace XbrlExportSettingsUnit
{
    /// <summary>
    /// The export settings of one taxonomy: its element settings by reference name (a tuple's elements too), and the
    /// taxonomy's own elements in the order read (the "element" children of its node).
    /// </summary>
    [TUnitName("XbrlExportSettingsUnit")]
    public class TXbrlExportSettings
    {
        internal readonly Dictionary<string, TXbrlExportElementSetting> FElementSettings = new Dictionary<string, TXbrlExportElementSetting>(System.StringComparer.OrdinalIgnoreCase);
        internal readonly List<TXbrlExportElementSetting> FItems = new List<TXbrlExportElementSetting>();

        /// <summary>
        /// The element setting with this reference name, or null.
        /// </summary>
        public TXbrlExportElementSetting FindElementSetting(string aRefName)
        {
            TXbrlExportElementSetting Result;
            FElementSettings.TryGetValue(aRefName ?? "", out Result);
            return Result;
        }

        public void Load(IXMLNode aNode)
        {
            IXMLNodeList Nodes = aNode.GetChildNodes();
            for (int I = 0; I < Nodes.GetCount(); I++)
            {
                if (Nodes.Get(I).GetNodeName() == "element")
                {
                    TXbrlExportElementSetting Setting = new TXbrlExportElementSetting(Nodes.Get(I), null);
                    FItems.Add(Setting);
                    AddSetting(Setting);
                }
            }
        }

        internal void AddSetting(TXbrlExportElementSetting aSetting)
        {
            FElementSettings[aSetting.RefName] = aSetting;
            for (int I = 0; I < aSetting.Children.Count; I++)
                AddSetting(aSetting.Children.get_Items(I));
        }

        public int Count
        {
            get { return FItems.Count; }
        }

        public TXbrlExportElementSetting get_Items(int Index)
        {
            return FItems[Index];
        }
    }
}
