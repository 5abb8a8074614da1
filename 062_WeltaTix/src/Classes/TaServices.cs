namespace WeltaTix.Classes
{
    /// <summary>
    /// The program's services of the accounts analysis (Ta), registered with TServiceProvider at start.
    /// </summary>
    public interface ITaServices
    {
    }

    public class TaServices : ITaServices
    {
    }
}
