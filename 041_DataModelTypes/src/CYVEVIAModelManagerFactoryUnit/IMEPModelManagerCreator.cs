using Borland.Delphi;

namespace CYVEVIAModelManagerFactoryUnit {
	/// <summary>
	/// Makes a model manager of one kind for the model manager factory.
	/// </summary>
	[TUnitNameAttribute("CYVEVIAModelManagerFactoryUnit")]
	public interface IMEPModelManagerCreator {
		DataModelTypes.IMEPModelManager CreateModelManager();
	}
}
