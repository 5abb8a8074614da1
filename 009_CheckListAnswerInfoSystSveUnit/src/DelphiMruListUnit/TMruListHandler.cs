namespace DelphiMruListUnit
{
    /// <summary>
    /// Holds the program's recent-files list for the Delphi units (App.init hands it in): an audit file opened or saved
    /// goes to the top of it.
    /// </summary>
    [Borland.Delphi.TUnitName("DelphiMruListUnit")]
    public class TMruListHandler
    {
        private static Cyvevia.Storage.Mru.DelphiMruList FMruList;

        public static void Init(Cyvevia.Storage.Mru.DelphiMruList AMruList)
        {
            FMruList = AMruList;
        }

        public static void AddFile(string AFileName)
        {
            if (FMruList != null)
                FMruList.AddFile(AFileName);
        }
    }
}
