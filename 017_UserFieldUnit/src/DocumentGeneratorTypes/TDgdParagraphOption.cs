namespace DocumentGeneratorTypes
{
    /// <summary>
    /// What a text frame does with the paragraph of its bookmark; handed to the frame's view as its ordinal. No value
    /// is named anywhere in the tree.
    /// </summary>
    [global::Borland.Delphi.TUnitNameAttribute("DocumentGeneratorTypes")]
    public enum TDgdParagraphOption : byte
    {
    }
}
