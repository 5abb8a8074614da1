/*
 * Holds a single shared, lazily created list of four severity entries, one for each SeverityEnum
 * value, each paired with its display text. Lists can bind to SeverityTypeList, and ToString and
 * ToEnum convert between an enum value and its text by searching that same list. Because both
 * conversions search one list, the two directions stay consistent.
 */
using System.Collections.ObjectModel;

namespace WeltaTix.Controls.Helpers
{
    public class SeverityTypeHelper
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that, so every caller shares one
        /// list.
        /// </summary>
        private static SeverityTypeHelper _instance;

        private ObservableCollection<SeverityType> _severityTypeList = null;

        #region Constructors

        private SeverityTypeHelper()
        {
            _severityTypeList = new ObservableCollection<SeverityType>();

            // None maps to the empty string, so ToEnum("") returns None and ToString(None) returns
            // "".
            _severityTypeList.Add(new SeverityType() { Severity = SeverityEnum.None, DisplayName = "" });
            _severityTypeList.Add(new SeverityType() { Severity = SeverityEnum.Low, DisplayName = AuditAppRes.Properties.Resources.InherentRiskDlg_Severity_Low });
            _severityTypeList.Add(new SeverityType() { Severity = SeverityEnum.Medium, DisplayName = AuditAppRes.Properties.Resources.InherentRiskDlg_Severity_Medium });
            _severityTypeList.Add(new SeverityType() { Severity = SeverityEnum.High, DisplayName = AuditAppRes.Properties.Resources.InherentRiskDlg_Severity_High });
        }

        #endregion

        #region Properties
        public static SeverityTypeHelper Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new SeverityTypeHelper();
                return _instance;
            }
        }

        public ObservableCollection<SeverityType> SeverityTypeList
        {
            get
            {
                return _severityTypeList;
            }
        }
        #endregion

        /// <summary>
        /// Linear search where the first matching entry wins, and a value that is not in the list
        /// gives string.Empty.
        /// </summary>
        public string ToString(SeverityEnum severity)
        {
            foreach (SeverityType s in _severityTypeList)
            {
                if (s.Severity == severity)
                    return s.DisplayName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Exact, case-sensitive text match where the first match wins, and any unknown text falls
        /// back to None; for example, "xyz" gives None.
        /// </summary>
        public SeverityEnum ToEnum(string displayName)
        {
            foreach (SeverityType s in _severityTypeList)
            {
                if (s.DisplayName == displayName)
                    return s.Severity;
            }
            return SeverityEnum.None;
        }
    }

    public class SeverityType
    {
        public SeverityEnum Severity { get; set; }
        public string DisplayName { get; set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
