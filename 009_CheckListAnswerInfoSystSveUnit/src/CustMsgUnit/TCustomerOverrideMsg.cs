namespace CustMsgUnit
{
    /// <summary>
    /// The guide texts a customer (the audit firm) sets in place of the program's own: read from the program's settings
    /// (TMEPSettings), section [CustomerOverrideMsg], key "&lt;text group&gt;_&lt;guide text number&gt;" (e.g. "Fundamentaldata_12").
    /// </summary>
    [Borland.Delphi.TUnitName("CustMsgUnit")]
    public class TCustomerOverrideMsg
    {
        public const string cSection = "CustomerOverrideMsg";

        /// <summary>The groups of guide texts (one for each kind of form).</summary>
        public enum hl
        {
            rlsFundamentaldata
        }

        /// <summary>
        /// The customer's text for guide text Number of the group; "" when the customer has set none.
        /// </summary>
        public static string GetMsg(hl Group, int Number)
        {
            return CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString(cSection, KeyName(Group, Number), "", false);
        }

        internal static string KeyName(hl Group, int Number)
        {
            return Group.ToString().Substring(3) + "_" + Number.ToString();
        }
    }
}
