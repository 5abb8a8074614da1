using WordProcessorAttributes;

namespace DocumentGeneratorModelUnit
{
    public partial class TDocumentGeneratorModel
    {
        readonly TWordProcessorAttributeList FAttributes = new TWordProcessorAttributeList();

        /// <summary>What the program keeps with the template (TWordProcessorAttributeList).</summary>
        public TWordProcessorAttributeList Attributes
        {
            get { return FAttributes; }
        }

        /// <summary>Drops the template's attribute of the id AttributeId.</summary>
        public void DeleteAttribute(string AttributeId)
        {
            FAttributes.Delete(AttributeId);
        }
    }
}
