namespace ScreenCursorStackUnit.Units
{
    /// <summary>The ScreenCursorStackUnit unit; its initialization has nothing to set up.</summary>
    public sealed class ScreenCursorStackUnit
    {
    }
}
