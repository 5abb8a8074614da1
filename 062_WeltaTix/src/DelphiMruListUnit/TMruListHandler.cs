namespace DelphiMruListUnit
{
    /// <summary>
    /// Holds the program's recent-files list for the Delphi units (App.init hands it in).
    /// </summary>
    [Borland.Delphi.TUnitName("DelphiMruListUnit")]
    public class TMruListHandler
    {
        private static Cyvevia.Storage.Mru.DelphiMruList FMruList;

        public static void Init(Cyvevia.Storage.Mru.DelphiMruList AMruList)
        {
            FMruList = AMruList;
        }
    }
}
