using Borland.Delphi;

namespace CyveviaSystemTypes
{
	/// <summary>
	/// The program's global object, registered as the IMEPGlobal singleton at start (App.SetupUnityContainer).
	/// </summary>
	[TUnitName("CyveviaSystemTypes")]
	public class TCyveviaGlobalSingelton : DataModelTypes.Globals.IMEPGlobal
	{
	}
}
