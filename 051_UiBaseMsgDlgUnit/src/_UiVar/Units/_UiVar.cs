namespace _UiVar.Units
{
    /// <summary>The unit class of _UiVar, which the backup copy dialog initialises; no file holds more of the unit.</summary>
    public sealed class _UiVar
    {
    }
}
