namespace CustomVisualRows.Units
{
    /// <summary>
    /// Unit class of CustomVisualRows; its initialization has nothing to do.
    /// </summary>
    public sealed class CustomVisualRows
    {
        public static void initialization()
        {
        }
    }
}
