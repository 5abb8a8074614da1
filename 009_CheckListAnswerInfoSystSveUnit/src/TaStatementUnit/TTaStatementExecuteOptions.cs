namespace TaStatementUnit
{
    /// <summary>How a statement is executed (a set; the callers name none of its values).</summary>
    [Borland.Delphi.TUnitName("TaStatementUnit")]
    [System.Flags]
    public enum TTaStatementExecuteOptions
    {
    }
}
