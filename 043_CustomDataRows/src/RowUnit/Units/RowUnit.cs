namespace RowUnit.Units
{
    /// <summary>
    /// Unit class of RowUnit; its initialization has nothing to do.
    /// </summary>
    public sealed class RowUnit
    {
        public static void initialization()
        {
        }
    }
}
