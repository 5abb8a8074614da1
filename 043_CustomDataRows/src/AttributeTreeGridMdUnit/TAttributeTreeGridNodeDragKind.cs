namespace AttributeTreeGridMdUnit
{
    // The same declaration stands at the end of AttributeTreeFrameUnit/AttributeTreeFrameUnit.cs, which is not built (see
    // the notes); drop this copy when that file comes in.
    [Borland.Delphi.TUnitNameAttribute("AttributeTreeGridMdUnit")]
    public enum TAttributeTreeGridNodeDragKind : byte
    {
        atgndkRow = 0,
        atgndkRowList = 1,
    }
}
