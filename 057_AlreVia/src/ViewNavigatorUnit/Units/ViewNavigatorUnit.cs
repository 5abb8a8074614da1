namespace ViewNavigatorUnit.Units
{
    /// <summary>The unit class of ViewNavigatorUnit (units run it before they are used).</summary>
    public sealed class ViewNavigatorUnit
    {
    }
}
