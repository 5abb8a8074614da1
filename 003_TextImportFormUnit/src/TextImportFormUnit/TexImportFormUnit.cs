/*
 * Declares a list view column subclass and a menu item subclass, each with an empty body, so each
 * acts exactly like TListColumn or TMenuItem.
 */
using Borland.CSharp;
using Borland.Delphi;
using Borland.Vcl;
using AccountsManagerInterfaceUnit;
using FinancialYearsUnit;
using SystemGlobalsUnit;
using JournalEntriesDataProviderItemUnit;
using AccountingObjectUnit;
using SearchAccountingObjectFormUnit;
using DataProviderInterfaceUnit;
using JournalEntriesViewUnit;
using EntityInterfaceUnit;
using VerySimpleXMLReaderUnit;
using CyveviaMessages;
using CyveviaDataStrings;
using UCurrencyCalculatorIntf;
using ConstsUnit;
using CommandExecutorInterfaceUnit;
using DeleteCommandsUnit;
using CommandExecutorUnit;

namespace TextImportFormUnit
{
	public class TImportColumn : TListColumn
	{
	}

	public class TImportColumnMenuItem : TMenuItem
	{
	}
}
