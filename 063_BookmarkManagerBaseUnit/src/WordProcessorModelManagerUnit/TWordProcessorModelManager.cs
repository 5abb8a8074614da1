using System.Runtime.CompilerServices;
using Borland.Delphi;
using DataModelTypes;
using TorvaVio;
using WordProcessorModelManagerSettingsUnit;
using WordProcessorModelUnit;
using WpViewFactoryUnit;

namespace WordProcessorModelManagerUnit
{
	/// <summary>
	/// The word-processor documents of a storage unit, each under its identifier, with the settings they share.
	/// </summary>
	[TUnitName("WordProcessorModelManagerUnit")]
	public partial class TWordProcessorModelManager : TMEPModelManager
	{
		internal readonly TWordProcessorModelManagerSettings FSettings = new TWordProcessorModelManagerSettings();

		public TWordProcessorModelManagerSettings Settings
		{
			get { return FSettings; }
		}

		public TWordProcessorModel this[int Index]
		{
			get { return (TWordProcessorModel)FModels[Index]; }
		}

		/// <summary>
		/// The document with this identifier, or null.
		/// </summary>
		public TWordProcessorModel FindModel(int aIdentifier)
		{
			foreach (TWordProcessorModel model in FModels)
				if (model.Identifier == aIdentifier)
					return model;
			return null;
		}

		/// <summary>
		/// A new empty document under this identifier.
		/// </summary>
		public TWordProcessorModel InsertModel(int aIdentifier)
		{
			TWordProcessorModel model = new TWordProcessorModel(this, aIdentifier);
			FModels.Add(model);
			return model;
		}

		/// <summary>
		/// A document's view is made by the view creators the program registers (TWpViewFactory); null when none makes one.
		/// </summary>
		protected internal override IMEPView CreateView(System.ComponentModel.Component AOwner, IMEPModel Model, object Options, IMEPView CurrentView)
		{
			IMEPView Result;
			TWpViewFactory.CreateView(Model, Options, CurrentView, out Result);
			return Result;
		}

		/// <summary>
		/// Removes the document with this identifier (nothing when there is none).
		/// </summary>
		public void DeleteModel(int aIdentifier)
		{
			TWordProcessorModel model = FindModel(aIdentifier);
			if (model != null)
			{
				FModels.Remove(model);
				model.Free();
			}
		}
	}
}
