using Borland.Delphi;

namespace DocumentGeneratorViewOptionsUnit
{
    /// <summary>The options of a document generator template's view: where its tables offer "no page break".</summary>
    [TUnitName("DocumentGeneratorViewOptionsUnit")]
    public class TDocumentGeneratorViewOptions
    {
        public DocumentGeneratorTypes.TShowNoPageBreak ShowNoPageBreak;
    }
}
