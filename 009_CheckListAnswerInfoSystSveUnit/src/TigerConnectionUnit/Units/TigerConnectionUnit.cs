namespace TigerConnectionUnit.Units
{
    /// <summary>Unit class of TigerConnectionUnit: the audit program's bureau connection.</summary>
    [Borland.Delphi.TUnitName("TigerConnectionUnit")]
    public sealed class TigerConnectionUnit
    {
        public static readonly global::TigerConnectionUnit.TReTiger ReTiger = new global::TigerConnectionUnit.TReTiger();
    }
}
