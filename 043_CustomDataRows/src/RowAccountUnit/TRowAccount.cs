namespace RowAccountUnit
{
    /// <summary>An account as a data row holds it (by its account id).</summary>
    [Borland.Delphi.TUnitName("RowAccountUnit")]
    public class TRowAccount
    {
        public TRowAccount(string aAccountId)
        {
            AccountId = aAccountId ?? "";
        }

        public string AccountId { get; }
    }
}
