/*
 * Gives each element setting a lazily made list of its child settings, kept in a generic list
 * whose size Count reports.
 */
using System.Collections.Generic;

namespace XbrlExportElementSettingUnit
{
    public partial class TXbrlExportElementSetting
    {
        internal TXbrlExportElementSettingList FChildren;

        /// <summary>
        /// The element settings below this one (the children of a tuple).
        /// </summary>
        public TXbrlExportElementSettingList Children
        {
            get
            {
                // Made on first read, so Load can add children through this getter and a childless
                // setting reads an empty list.
                if (FChildren == null)
                    FChildren = new TXbrlExportElementSettingList(this);
                return FChildren;
            }
        }
    }

    public partial class TXbrlExportElementSettingList
    {
        internal readonly List<TXbrlExportElementSetting> FList = new List<TXbrlExportElementSetting>();

        public int Count
        {
            get { return FList.Count; }
        }
    }
}
