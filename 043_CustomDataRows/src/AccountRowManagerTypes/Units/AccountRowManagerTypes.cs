namespace AccountRowManagerTypes.Units
{
    /// <summary>
    /// Unit class of AccountRowManagerTypes (types only); its initialization has nothing to do.
    /// </summary>
    public sealed class AccountRowManagerTypes
    {
        public static void initialization()
        {
        }
    }
}
