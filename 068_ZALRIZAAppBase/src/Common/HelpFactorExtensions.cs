namespace ZALRIZA.AppBase.Common
{
    /// <summary>
    /// Opens the help page of a topic.
    /// </summary>
    public static class HelpFactorExtensions
    {
        /// <summary>
        /// Help site the program's help commands open (the same address as the main page's help button).
        /// </summary>
        public const string HelpSite = "http://software.example/";

        /// <summary>
        /// Opens the help site at the topic's page (the topic name as the page anchor).
        /// </summary>
        public static void ShowHelp(this HelpKey key)
        {
            System.Diagnostics.Process.Start(HelpSite + "#" + System.Uri.EscapeDataString(key.ToString()));
        }
    }
}
