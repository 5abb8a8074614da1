using Borland.Delphi;

namespace AMBalanceUnit
{
    /// <summary>Which balance an account read with its row carries (bkNone: none; its balances are read when asked for).</summary>
    public enum TBalanceKind
    {
        bkNone
    }
}
