namespace HelpSystemUnit
{
    /// <summary>
    /// Shows help topics through the help viewer the program registered. Before one is registered,
    /// a request for help does nothing.
    /// </summary>
    [Borland.Delphi.TUnitName("HelpSystemUnit")]
    public static class THelpSystem
    {
        private static IHelpSystem FHelpSystem;

        public static void SetInterface(IHelpSystem aHelpSystem)
        {
            FHelpSystem = aHelpSystem;
        }

        public static void ShowHelp(string aTopicID)
        {
            if (FHelpSystem != null)
                FHelpSystem.ShowHelp(aTopicID);
        }
    }
}
