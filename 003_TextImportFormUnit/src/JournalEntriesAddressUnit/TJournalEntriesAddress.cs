using AccountsManagerInterfaceUnit;
using JournalEntriesDataProviderItemUnit;
using CyveviaAddressFactoryUnit;
using CyveviaAddressUnit;
using VerySimpleXMLReaderUnit;
using Borland.Vcl;
using SystemGlobalsUnit;
using AccountingObjectUnit;
using SQLProviderTypesUnit;
using CyveviaAddressFrameUnit;
using AddressFormFilterInfoUnit;
using AccountingSessionInterfaceUnit;

namespace JournalEntriesAddressUnit
{
	/// <summary>
	/// Adds no members of its own; every address operation is the one inherited from
	/// TCyveviaAddress.
	/// </summary>
	public class TJournalEntriesAddress : TCyveviaAddress
	{
	}
}
