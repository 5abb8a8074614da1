/*
 * Groups string constants into nested classes: a path and field keys for the assignment staff
 * entry, keys for three sets of approval signature fields, and keys for inherent-risk fields.
 * Nothing here has behaviour; the values are matched as exact strings, so they must stay as
 * written.
 */
namespace WeltaTix.Classes
{
    public class DelphiConstantsHelper
    {
        public DelphiConstantsHelper()
        {
        }

        public class MvAssignmentEntryUnit
        {
            /// <summary>
            /// The only full path among these constants; it selects the first years element, while
            /// every other constant is a bare key.
            /// </summary>
            public const string CFull_Assignment_staff_model_endless_address =
                "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless";

            /// <summary>
            /// Most keys here end in -edit; CGuid_edit and CPassword are plain words.
            /// </summary>
            public const string CInitials_edit = "initials-edit";
            public const string CGuid_edit = "guid";
            public const string CFirst_name_edit = "first-name-edit";
            public const string CSurname_edit = "surname-edit";
            public const string CPerscode_edit = "perscode-edit";
            /// <summary>
            /// The value is spelled employeno-edit, which differs from the constant name; lookups
            /// use the value.
            /// </summary>
            public const string CEmployeeno_edit = "employeno-edit";
            public const string CValue_position_strcombo = "value-position-strcombo";
            public const string CTariff_floatedit = "tariff-floatedit";
            public const string CPassword = "password"; 
        }

        public class SignatureAddresses
        {
            /// <summary>
            /// Each signature set has the same sign, date and position triple; only the prefix
            /// differs (client, audit, or none).
            /// </summary>
            public const string CApproved_by_client_sign = "approved-by-client-sign";
            public const string CApproved_by_client_date = "approved-by-client-date";
            public const string CApproved_by_client_position = "approved-by-client-position";

            public const string CApproved_by_audit_sign = "approved-by-audit-sign";
            public const string CApproved_by_audit_date = "approved-by-audit-date";
            public const string CApproved_by_audit_position = "approved-by-audit-position";

            public const string CApproved_by_sign = "approved-by-sign";
            public const string CApproved_by_date = "approved-by-date";
            public const string CApproved_by_position = "approved-by-position";
        }

        public class RiskAddresses
        {
            /// <summary>
            /// Keys carry type suffixes such as -grid, -str and -toggel; spellings like toggel and
            /// the underscore in mgmt_bias are part of the exact value.
            /// </summary>
            public const string CInherentRiskGrid = "inherentrisk-grid";
            public const string CPostConnectionListStr = "postconnectionlist-str";
            public const string CAccountClaimConnectionListStr = "accountclaimconnection-str";
            public const string CInherentSpecialRiskToggel = "inherentspecialrisk-toggel";
            public const string CInherentRiskNotationStr = "inherentrisknot-str";
            public const string CControlRiskMemo = "control-risk";
            public const string CInherentRisk_grid_likelihood = "risklikelihood-str";
            public const string CInherentRisk_grid_magnitude = "riskmagnitude-str";
            public const string CInherentRisk_grid_complexity = "complexity-str";
            public const string CInherentRisk_grid_subjectivity = "subjectivity-str";
            public const string CInherentRisk_grid_change = "change-str";
            public const string CInherentRisk_grid_uncertainty = "uncertainty-str";
            public const string CInherentRisk_grid_mgmt_bias = "mgmt_bias-str";
        }
    }
}
