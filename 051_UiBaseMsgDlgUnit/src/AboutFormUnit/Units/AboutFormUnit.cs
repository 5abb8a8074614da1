namespace AboutFormUnit.Units
{
    /// <summary>The unit class of AboutFormUnit (the about form), which the user-name notices initialise; no file holds more of the unit.</summary>
    public sealed class AboutFormUnit
    {
    }
}
