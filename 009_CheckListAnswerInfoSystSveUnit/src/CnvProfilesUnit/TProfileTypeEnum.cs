namespace CnvProfilesUnit
{
    /// <summary>
    /// The kind of action profile TActionProfileManager.GetActionProfiles is asked for. No caller names a kind, and the
    /// answer does not depend on it.
    /// </summary>
    [Borland.Delphi.TUnitName("CnvProfilesUnit")]
    public enum TProfileTypeEnum
    {
    }
}
