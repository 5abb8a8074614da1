using Borland.Vcl;

namespace ReTypes
{
    /// <summary>
    /// The options of an own report: which kinds of text the forms give it. Kept as XML (Load/Save of the
    /// options element), in the document's root property since the options moved there from its metadata.
    /// </summary>
    [Borland.Delphi.TUnitName("ReTypes")]
    public class TOwnReportOptions
    {
        const string cNotesNode = "include-notes";

        /// <summary>The kinds of text the report takes; a new report takes the notes.</summary>
        public TReportIncludeNCOptions Options = TReportIncludeNCOptions.ncsNotes;

        /// <summary>Whether the report takes texts of this kind.</summary>
        public bool Includes(TReportIncludeNCOption Option)
        {
            return (Options & (TReportIncludeNCOptions)(1 << (int)Option)) != 0;
        }

        /// <summary>Reads the options from their element (a kind the element does not name is left out).</summary>
        public void Load(IXMLNode Element)
        {
            Options = TReportIncludeNCOptions.ncsNone;
            IXMLNode Node = Element.GetChildNodes().FindNode(cNotesNode);
            if (Node != null && Node.GetText() == "1")
                Options |= TReportIncludeNCOptions.ncsNotes;
        }

        /// <summary>Writes the options under their element.</summary>
        public void Save(IXMLNode Element)
        {
            Element.AddChild(cNotesNode).SetText(Includes(TReportIncludeNCOption.ncNotes) ? "1" : "0");
        }
    }
}
