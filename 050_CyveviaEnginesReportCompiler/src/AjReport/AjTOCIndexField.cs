namespace Cyvevia.Engines.ReportCompiler.AjReport
{
	// The TOCIndexField is an index entry marker to be indexed in a index.
	// The AjTableOfContent will find it when printing the document, and will use it for
	// building the table of contents when the report has been printed.
	public class AjTOCIndexField
	{
		public string textEntry;
		public int level;
		
		public AjTOCIndexField(string aTextEntry, int aLevel) 
		{
			this.textEntry = aTextEntry;
			this.level = aLevel;
		}
	}

	// The AjTOCPageNumberField object is build when the document is rendered! DO NOT
	// "jam" this object with normal text in the content-file.
	class AjTOCPageNumberField : AjText
	{
		// Storage for the fields!
		public string textEntry;
		public int level;
		public AjBookmark bookmark;

		// This constructor needs alot of parameters, this because the object will be build
		// BEFORE the document is rendered!
		public AjTOCPageNumberField(AjParagraph parent, string value, string aTextEntry, int aLevel, AjBookmark bookmark)
			: base(parent, value)
		{
			this.textEntry = aTextEntry;
			this.level = aLevel;
			this.bookmark = bookmark;
		}

		// Used when cloning this object!
		public override object Clone()
		{
			AjTOCPageNumberField clone = new AjTOCPageNumberField(parentParagraph, this.text, this.textEntry, this.level, this.bookmark);
			// The font template is cloned so the copy can change font settings without touching
			// the original.
			clone.fontTemplate = (AjFontTemplate) this.fontTemplate.Clone();
			return clone;
		}
	}
}
