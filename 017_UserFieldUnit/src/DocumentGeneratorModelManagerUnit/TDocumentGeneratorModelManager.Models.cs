using DocumentGeneratorModelUnit;

namespace DocumentGeneratorModelManagerUnit
{
    public partial class TDocumentGeneratorModelManager
    {
        /// <summary>The template at Index (as the Models indexer).</summary>
        public new TDocumentGeneratorModel get_Models(int Index)
        {
            return this[Index];
        }
    }
}
