/*
 * Declares lookups around storage units: from a storage unit to its application process or main
 * form view model, and from a root id or storage unit id to a storage unit.
 */
using Borland.Delphi;
using PelviZo;
using IBaseAppProcessUnit;
using DataModelTypes;

namespace IStorageUnitHelperUnit
{

	#region Global Types

	#endregion

	#region External Units

	#endregion

	#region Forward Declarations

	#endregion

	[TUnitNameAttribute("IStorageUnitHelperUnit")]
	public interface IStorageUnitHelper
	{
		IBaseAppProcess FindAppProcess(TMEPStorageUnit StorageUnit);
		object FindAppProcessMainFormViewModel(TMEPStorageUnit StorageUnit);
		TMEPStorageUnit FindDelfStorageUnit(int RootId);
		TMEPStorageUnit FindStorageUnit([TStorageUnitId] int StorageUnitId);
	}

}
