namespace AccountsManagerUnit.Units
{
    /// <summary>Unit class of AccountsManagerUnit (nothing to initialise).</summary>
    public sealed class AccountsManagerUnit
    {
    }
}
