namespace AccountsDbUnit.Units
{
    /// <summary>Unit class of AccountsDbUnit (nothing to initialise).</summary>
    public sealed class AccountsDbUnit
    {
    }
}
