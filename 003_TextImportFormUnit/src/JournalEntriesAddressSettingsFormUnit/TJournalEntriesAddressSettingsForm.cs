/*
 * Declares a form class with an empty body, so it opens, shows and closes exactly as the TForm it
 * derives from.
 */
using JournalEntriesDataProviderItemUnit;
using Borland.Vcl;
using AccountingObjectUnit;
using AccountsManagerInterfaceUnit;
using CyveviaAccountingObjectTypesUnit;
using DataProviderInterfaceUnit;
using DataProviderItemInterfaceUnit;
using CalendarUnit;

namespace JournalEntriesAddressSettingsFormUnit
{
	public class TJournalEntriesAddressSettingsForm : TForm
	{
	}
}
