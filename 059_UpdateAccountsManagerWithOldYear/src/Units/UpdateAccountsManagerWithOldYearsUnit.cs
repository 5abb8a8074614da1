/*
 * A static constructor makes the runtime run the class constructors of a fixed list of unit types,
 * in the listed order, then calls InitializeUnit. A private nested class holds one field of each
 * of four types, and the enum TUpdateBalances numbers twelve named stages from 0 to 11.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;

namespace UpdateAccountsManagerWithOldYearsUnit.Units
{
	public sealed class UpdateAccountsManagerWithOldYearsUnit
	{
		static UpdateAccountsManagerWithOldYearsUnit()
		{
			// This names the type whose static constructor is already running; the runtime runs a
			// type initializer at most once, so this call does not repeat it.
			RuntimeHelpers.RunClassConstructor(typeof(UpdateAccountsManagerWithOldYearsUnit).TypeHandle);
			// The dependent units are initialized one by one in this order, so each one's static
			// state exists before InitializeUnit runs.
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AccountsManagerInterfaceUnit.Units.AccountsManagerInterfaceUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SortedObjectListUnit.Units.SortedObjectListUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SieImportDlgUnit.Units.SieImportDlgUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SieToAccountsManagerUnit.Units.SieToAccountsManagerUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SieWriterUnit.Units.SieWriterUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemUtils.Units.CyveviaSystemUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SieWriterTypesUnit.Units.SieWriterTypesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SieReaderUnit.Units.SieReaderUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SieReaderTypesUnit.Units.SieReaderTypesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SieModelUnit.Units.SieModelUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SieReaderMessagesUnit.Units.SieReaderMessagesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AccountsManagerUnit.Units.AccountsManagerUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(AMUtilitiesUnit.Units.AMUtilitiesUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CyveviaAnalyticsUnit.Units.CyveviaAnalyticsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SieModelPart2Unit.Units.SieModelPart2Unit).TypeHandle);
			// Runs only after every listed unit has been initialized; its body is empty, so it
			// does nothing for now.
			InitializeUnit();
		}

		public static void InitializeUnit()
		{

		}

		/// <summary>
		/// Only declares fields typed with the unit's four types; no code here reads or writes
		/// them.
		/// </summary>
		private class UnitTypes
		{
			private TUnknownLedgerentryData TUnknownLedgerentryData;
			private TJournalEntryOriginData TJournalEntryOriginData;
			private TUpdateBalances TUpdateBalances;
			private TUpdateAccountsManagerWithOldYears TUpdateAccountsManagerWithOldYears;
		}

	}

}

namespace UpdateAccountsManagerWithOldYearsUnit
{
	/// <summary>
	/// The byte base type holds all twelve values, ubStart = 0 through ubFinished = 11, each one
	/// greater than the one before.
	/// </summary>
	[TUnitName("UpdateAccountsManagerWithOldYearsUnit")]
	public enum TUpdateBalances : byte
	{ 
		ubStart = 0,
		ubDeleteFutureYears = 1,
		ubExportSie = 2,
		ubSaveData = 3,
		ubSaveUnknownLedgerData = 4,
		ubSaveJournalEntryOriginData = 5,
		ubImportSie = 6,
		ubRestoreData = 7,
		ubRestoreUnknownLedgerData = 8,
		ubRestoreJournalEntryOriginData = 9,
		ubChangeAccountsManager = 10,
		ubFinished = 11
	}

}
