/*
 * Defines the storage unit manager event callback and its command: storage unit inserted, or about
 * to be deleted.
 */
using Borland.Delphi;

namespace TalnoVan {
	[TUnitNameAttribute("TalnoVan")]
	public delegate void TMEPStorageUnitManagerEvent(TMEPStorageUnitManagerEventCommand aCommand, object Value);

	[TUnitNameAttribute("TalnoVan")]
	public enum TMEPStorageUnitManagerEventCommand : byte {
		ecStorageUnitInserted,
		ecPreStorageUnitDeleted,
	}
}
