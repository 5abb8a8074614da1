using AccountsManagerProviderUnit;
using Borland.Vcl;
using JournalEntriesDataProviderItemUnit;
using AlreVia;
using SQLProviderTypesUnit;
using SystemGlobalsUnit;
using VerySimpleXMLReaderUnit;
using CyveviaAddressFactoryUnit;

namespace JournalEntriesAddressFactoryUnit
{
	/// <summary>
	/// Declares nothing beyond TCyveviaAddressFactory, so it behaves exactly like its base.
	/// </summary>
	public class TJournalEntriesAddressFactory : TCyveviaAddressFactory
	{
	}
}
