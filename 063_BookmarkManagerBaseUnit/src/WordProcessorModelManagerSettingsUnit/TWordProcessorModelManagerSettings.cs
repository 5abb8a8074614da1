using Borland.Delphi;
using WordProcessorModelUnit;

namespace WordProcessorModelManagerSettingsUnit
{
	[TUnitName("WordProcessorModelManagerSettingsUnit")]
	public delegate bool TGetDoNotCompileEvent(TWordProcessorModel aModel);

	[TUnitName("WordProcessorModelManagerSettingsUnit")]
	public delegate void TSetDoNotCompileEvent(TWordProcessorModel aModel, bool aValue);

	[TUnitName("WordProcessorModelManagerSettingsUnit")]
	public delegate void TCompileDocEvent(TWordProcessorModel aModel);

	/// <summary>
	/// What the program hosting the word-processor models decides for them: where a model's do-not-compile flag is
	/// kept (the model itself unless a handler keeps it elsewhere), and how a document is compiled from its template.
	/// </summary>
	[TUnitName("WordProcessorModelManagerSettingsUnit")]
	public class TWordProcessorModelManagerSettings
	{
		public TGetDoNotCompileEvent OnGetDoNotCompile;
		public TSetDoNotCompileEvent OnSetDoNotCompile;
		public TCompileDocEvent OnCompileDoc;

		public bool DoOnGetDoNotCompile(TWordProcessorModel aModel)
		{
			if (OnGetDoNotCompile != null)
				return OnGetDoNotCompile(aModel);
			return aModel.DoNotCompile;
		}

		public void DoOnSetDoNotCompile(TWordProcessorModel aModel, bool aValue)
		{
			if (OnSetDoNotCompile != null)
				OnSetDoNotCompile(aModel, aValue);
			else
				aModel.DoNotCompile = aValue;
		}

		public void DoOnCompileDoc(TWordProcessorModel aModel)
		{
			if (OnCompileDoc != null)
				OnCompileDoc(aModel);
		}
	}
}
