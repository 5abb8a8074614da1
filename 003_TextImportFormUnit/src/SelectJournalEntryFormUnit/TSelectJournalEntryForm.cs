/*
 * Declares a form class that derives directly from TForm and defines nothing of its own. Despite
 * the long list of imported units, showing, closing and disposing an instance all run TForm's own
 * code.
 */
using Borland.Delphi;
using Borland.Vcl;
using AccountsManagerInterfaceUnit;
using JournalEntriesDataProviderItemUnit;
using JournalEntriesViewUnit;
using AccountingObjectUnit;
using JournalEntriesLineViewUnit;
using FinancialYearsUnit;
using DataProviderInterfaceUnit;
using SearchAccountingObjectFormUnit;
using SQLProviderTypesUnit;
using EntityInterfaceUnit;
using SearchFilterParserUnit;
using VerySimpleXMLReaderUnit;
using SystemGlobalsUnit;
using JournalRightClickFunctionsUnit;
using AllAccountTable_L_UnitUnit;
using CoolToolButtonsUnit;
using DocumentRimInterfaceUnit;
using ConstsUnit;
using AppModuleHelperClassUnit;
using CyveviaMessages;
using CyveviaDataStrings;
using SearchInterfaces;
using ControlCommandsUnit;
using ControlCommands2Unit;
using CyveviaControlUtilsUnit;
using OldAddressUnit;
using CYVEVIAShortcuts;
using CyveviaCalendarControlUnit;
using EditCellCoordinatesUnit;
using DownloadServicesInterfacesUnit;
using ConstantCommandsUnit;
using AppConstantsCommandsUnit;
using CyveviaAccountingObjectChangedInfoUnit;
using BalanceUnit;
using CYVEVIAJournalsUnit;
using CalendarUnit;
using PrintJournalFormUnit;
using PrintJournalInfoUnit;
using JournalsRegistryUnit;
using AccountingModelUnit;
using RegisterUtilsUnit;
using CyveviaPanels;
using CurrencyFrameUnit;
using CyveviaMainFormUnit;
using DateControllerUnit;
using AnnotationDisplayInterfaceUnit;
using AnnotationsUnit;
using AnnotationsManagerUnit;
using SpecialAnnotationStringsUnit;
using CyveviaAnnotationDefinitionUnit;
using CalcUnit;
using CyveviaStringUtilsUnit;
using AccountCurrencyChangeUnit;
using ReportUtilsUnit;
using AddressFrameInterfaceUnit;

namespace SelectJournalEntryFormUnit
{
	/// <summary>
	/// Not partial and with an empty body, so the whole behaviour of this type lives in the TForm
	/// base. Any member, control or override must be written inside these braces, and it affects
	/// only this form and types derived from it.
	/// </summary>
	public class TSelectJournalEntryForm : TForm
	{
	}
}
