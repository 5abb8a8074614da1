using System;
using Borland.Vcl;
using ReportGeneratorManagerUnit;
using SystemGlobalsUnit;
using CyveviaBasicForms;
using AlreVia;
using EditCellCoordinatesUnit;
using ConvertAccountManagerUnit;
using AccountsExportUnit;
using DataExportUnit;
using ReportGeneratorTypesUnit;
using SessionUtilsUnit;
using ReportUtilsUnit;
using ConvertTableExportToExportToAccountsArrayUnit;
using MvModelUnit;

namespace ConvertAccountsFormUnit
{
	public partial class TConvertAccountsForm : TForm, IObserver
	{
		/// <summary>
		/// Nested in the form and declares no members, so all of its behaviour comes from
		/// TCyveviaReport.
		/// </summary>
		internal class TReport : TCyveviaReport
		{
		}
	}
}
