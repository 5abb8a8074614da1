namespace AccountRowManagerTypes {
    /// <summary>
    /// The kind a row attribute is created for; no code names its values.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("AccountRowManagerTypes")]
    public enum TRowAttributeKind : byte {
    }
}
