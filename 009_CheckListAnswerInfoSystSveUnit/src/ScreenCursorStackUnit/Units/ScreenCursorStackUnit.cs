namespace ScreenCursorStackUnit.Units
{
    /// <summary>
    /// The unit of the screen cursor stack; the units that push and pop the cursor (TAuditApp, the import forms) are not
    /// built yet, 051's WelvoDex only runs the unit's initialisation.
    /// </summary>
    public static class ScreenCursorStackUnit
    {
    }
}
