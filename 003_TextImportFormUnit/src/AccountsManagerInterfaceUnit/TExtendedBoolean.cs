namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// A query condition on a flag: false, true, or either.
    /// </summary>
    public enum TExtendedBoolean
    {
        TExtended_False,
        TExtended_True,
        TExtended_DontCare
    }
}
