/*
 * Defines the storage unit event callback and the command it reports: model inserted, model about
 * to be deleted, model manager deleted.
 */
using Borland.Delphi;

namespace PelviZo {
	[TUnitNameAttribute("PelviZo")]
	public delegate void TMEPStorageUnitEvent(TMEPStorageUnitEventCommand aCommand, object Value);

	[TUnitNameAttribute("PelviZo")]
	public enum TMEPStorageUnitEventCommand : byte {
		ecModelInserted,
		ecPreModelDeleted,
		ecModelManagerDeleted,
	}
}
