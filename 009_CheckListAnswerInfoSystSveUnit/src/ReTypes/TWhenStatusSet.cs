namespace ReTypes
{
    /// <summary>The status marks of an audit step's "when" entry (a set; no file names its members).</summary>
    [System.Flags]
    [Borland.Delphi.TUnitName("ReTypes")]
    public enum TWhenStatusSet : ushort
    {
    }
}
