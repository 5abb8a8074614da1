namespace UpdateAllegationsUnit
{
    /// <summary>
    /// The dialog that asks whether to update the allegations, as the program hands it in at start.
    /// </summary>
    [Borland.Delphi.TUnitName("UpdateAllegationsUnit")]
    public interface IUpdateAllegations
    {
    }

    /// <summary>
    /// Holds the program's update-allegations dialog (App.OnStartup sets it).
    /// </summary>
    [Borland.Delphi.TUnitName("UpdateAllegationsUnit")]
    public class TUpdateAllegations
    {
        private static IUpdateAllegations FInterface;

        public static void SetInterface(IUpdateAllegations AInterface)
        {
            FInterface = AInterface;
        }
    }
}
