namespace CyveviaSettingsGroupUnit.Units
{
    /// <summary>The unit class of CyveviaSettingsGroupUnit (units run it before they are used).</summary>
    public sealed class CyveviaSettingsGroupUnit
    {
    }
}
