using WordProcessorModelUnit;

namespace WordProcessorModelManagerUnit
{
	public partial class TWordProcessorModelManager
	{
		/// <summary>The document at Index (as the Models indexer).</summary>
		public new TWordProcessorModel get_Models(int Index)
		{
			return this[Index];
		}
	}
}
