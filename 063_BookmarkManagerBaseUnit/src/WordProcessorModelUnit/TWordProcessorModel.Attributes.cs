using WordProcessorAttributes;

namespace WordProcessorModelUnit
{
	public partial class TWordProcessorModel
	{
		readonly TWordProcessorAttributeList FAttributes = new TWordProcessorAttributeList();

		/// <summary>What the program keeps with the document (TWordProcessorAttributeList).</summary>
		public TWordProcessorAttributeList Attributes
		{
			get { return FAttributes; }
		}

		/// <summary>Drops the document's attribute of the id AttributeId.</summary>
		public void DeleteAttribute(string AttributeId)
		{
			FAttributes.Delete(AttributeId);
		}

		/// <summary>
		/// Takes over the other document's title and content (its RTF file and watermark); the identifier, the attributes
		/// and the DoNotCompile flag stay this document's own, as TDocumentGeneratorModel.Assign does for templates.
		/// </summary>
		public void Assign(TWordProcessorModel Source)
		{
			FTitle = Source.FTitle;
			FRTFFileName = Source.FRTFFileName;
			FWatermark.Text = Source.FWatermark.Text;
		}
	}
}
