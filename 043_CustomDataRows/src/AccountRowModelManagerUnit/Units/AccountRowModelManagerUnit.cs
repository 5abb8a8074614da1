namespace AccountRowModelManagerUnit.Units
{
    /// <summary>
    /// Unit class of AccountRowModelManagerUnit (the component's unit class runs it first); its initialization has nothing to do.
    /// </summary>
    public sealed class AccountRowModelManagerUnit
    {
        public static void initialization()
        {
        }
    }
}
