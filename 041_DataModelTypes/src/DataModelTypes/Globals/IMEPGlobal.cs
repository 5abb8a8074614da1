namespace DataModelTypes.Globals
{
    /// <summary>
    /// The program's global object as registered in the Delphi unity container at start.
    /// </summary>
    [Borland.Delphi.TUnitName("DataModelTypes.Globals")]
    public interface IMEPGlobal
    {
    }
}
