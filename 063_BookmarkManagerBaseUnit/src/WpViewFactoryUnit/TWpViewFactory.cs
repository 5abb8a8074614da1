using System.Collections.Generic;
using Borland.Delphi;
using DataModelTypes;
using WPViewUnit;

namespace WpViewFactoryUnit
{
	/// <summary>
	/// Makes the views of word-processor models through the creators the program registers (the WPF text control view
	/// is one): the first creator that makes a view wins.
	/// </summary>
	[TUnitName("WpViewFactoryUnit")]
	public class TWpViewFactory
	{
		public abstract class TCreator
		{
			public abstract bool CreateView(IMEPModel Model, object Options, IMEPView CurrentView, out IMEPView NewView);

			public abstract bool CreateHiddenView(IMEPModel Model, object Options, out IWpHiddenView NewView);
		}

		internal static readonly List<TCreator> FCreators = new List<TCreator>();

		public static void AddFactory(TCreator aCreator)
		{
			if (!FCreators.Contains(aCreator))
				FCreators.Add(aCreator);
		}

		public static bool CreateView(IMEPModel Model, object Options, IMEPView CurrentView, out IMEPView NewView)
		{
			NewView = null;
			foreach (TCreator creator in FCreators)
				if (creator.CreateView(Model, Options, CurrentView, out NewView))
					return true;
			return false;
		}

		public static bool CreateHiddenView(IMEPModel Model, object Options, out IWpHiddenView NewView)
		{
			NewView = null;
			foreach (TCreator creator in FCreators)
				if (creator.CreateHiddenView(Model, Options, out NewView))
					return true;
			return false;
		}
	}
}
