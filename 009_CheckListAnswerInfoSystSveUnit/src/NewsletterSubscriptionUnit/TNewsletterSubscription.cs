namespace NewsletterSubscriptionUnit
{
    /// <summary>
    /// The subscription to the supplier's newsletter: its web page, at the address the settings name (section
    /// [Newsletter], SubscriptionUrl); the newsletter service is not on these machines, so the address set when none is
    /// given is this machine's.
    /// </summary>
    [Borland.Delphi.TUnitName("NewsletterSubscriptionUnit")]
    public class TNewsletterSubscription
    {
        public const string cDefaultSubscriptionUrl = "http://127.0.0.1/newsletter/subscribe";

        /// <summary>Opens the subscription page in the system's browser.</summary>
        public static void Execute()
        {
            ExecuteExternalUnit.TExecuteExternal.StartHtmlBrowser(CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString("Newsletter", "SubscriptionUrl", cDefaultSubscriptionUrl, false));
        }
    }
}
