namespace HelpSystemUnit
{
    /// <summary>
    /// The help viewer the program hands in at start (THelpSystem.SetInterface): it maps a topic id
    /// to its help page and shows it.
    /// </summary>
    [Borland.Delphi.TUnitName("HelpSystemUnit")]
    public interface IHelpSystem
    {
        int GetMapNumber(string aTopicID);
        void ShowHelp(string aTopicID);
    }
}
