namespace AccountsManagerInterfaceUnit.Units
{
    /// <summary>Unit class of AccountsManagerInterfaceUnit (nothing to initialise).</summary>
    public sealed class AccountsManagerInterfaceUnit
    {
    }
}
