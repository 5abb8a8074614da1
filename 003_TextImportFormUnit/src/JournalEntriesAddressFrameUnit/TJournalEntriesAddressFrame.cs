using JournalEntriesDataProviderItemUnit;
using SearchAccountsManagerFormUnit;
using SystemGlobalsUnit;
using Borland.Vcl;
using AccountingObjectUnit;
using AccountsManagerInterfaceUnit;
using SQLProviderTypesUnit;
using SearchInterfaces;
using AllAccountTable_L_UnitUnit;
using AppModuleHelperClassUnit;
using CyveviaMessages;
using CyveviaAccountingObjectChangedInfoUnit;
using AddressFrameInterfaceUnit;

namespace JournalEntriesAddressFrameUnit
{
	public partial class TJournalEntriesAddressFrame : TFrame, IAddressFrame
	{
	}
}
