using Borland.Delphi;

namespace PelviZo {
	/// <summary>
	/// The storage unit that the event observers are keyed on; its members come in with the parts that call them.
	/// </summary>
	[TUnitNameAttribute("PelviZo")]
	public partial class TMEPStorageUnit {
	}
}
