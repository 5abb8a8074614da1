namespace TaStatementUnit
{
    /// <summary>
    /// The document data a test statement runs on; the storage unit provides it.
    /// </summary>
    [Borland.Delphi.TUnitName("TaStatementUnit")]
    public interface IAppData
    {
    }
}
