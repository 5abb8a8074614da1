using Borland.Delphi;
using WordProcessorModelUnit;
using WordProcessorViewOptionsUnit;
using WPViewUnit;
using WpViewFactoryUnit;

namespace WordProcessorModelManagerUnit
{
	/// <summary>
	/// A hidden view of one document of a manager, opened for as long as its pages are taken from it (the word-processor
	/// report): made by the registered view creators (TWpViewFactory), with hidden options (draft when asked, read-only as
	/// asked). HiddenView is null when no creator makes one.
	/// </summary>
	[TUnitName("WordProcessorModelManagerUnit")]
	public class TTempViewClass
	{
		internal readonly TWordProcessorViewOptions FOptions = new TWordProcessorViewOptions();
		internal IWpHiddenView FHiddenView;

		public TTempViewClass(TWordProcessorModelManager aModelManager, int aIdentifier, bool aReadOnly, bool aIsDraft)
		{
			FOptions.Hidden = true;
			FOptions.ReadOnly = aReadOnly;
			FOptions.IsDraft = aIsDraft;
			TWordProcessorModel model = aModelManager.FindModel(aIdentifier);
			TWpViewFactory.CreateHiddenView(model, FOptions, out FHiddenView);
		}

		public IWpHiddenView HiddenView
		{
			get { return FHiddenView; }
		}

		/// <summary>
		/// Closes the hidden view.
		/// </summary>
		public void Free()
		{
			if (FHiddenView != null)
			{
				FHiddenView.Close();
				FHiddenView = null;
			}
		}
	}
}
