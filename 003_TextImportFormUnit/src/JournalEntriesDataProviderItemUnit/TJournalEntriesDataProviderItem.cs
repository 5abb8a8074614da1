/*
 * Declares two public types nested in a data provider item that implements IDataProviderItem and
 * IDisposable; code outside reaches them through the outer class name.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using AccountsManagerInterfaceUnit;
using PelviZo;
using DataModule;
using SQLDataProviderUnit;
using SQLProviderTypesUnit;
using SystemGlobalsUnit;
using DataProviderInterfaceUnit;
using JournalEntriesViewUnit;
using JournalEntriesLineViewUnit;
using JournalEntriesAccountViewUnit;
using AccountingObjectUnit;
using CalendarUnit;
using DataProviderItemInterfaceUnit;
using ReportUtilsUnit;
using AnnotationsUnit;

namespace JournalEntriesDataProviderItemUnit
{
	public partial class TJournalEntriesDataProviderItem : IDataProviderItem, IDisposable
	{
		/// <summary>
		/// Declares no members, so an instance carries no data of its own.
		/// </summary>
		public class TAccountingObjectTypeInfo
		{
		}
		public partial class TSettings : IDisposable
		{
		}
	}
}
