namespace KeyRatioModelManagerClassUnit.Units
{
    /// <summary>
    /// Unit class of KeyRatioModelManagerClassUnit (the component's unit names it); its initialization has nothing to do.
    /// </summary>
    public sealed class KeyRatioModelManagerClassUnit
    {
        public static void initialization()
        {
        }
    }
}
