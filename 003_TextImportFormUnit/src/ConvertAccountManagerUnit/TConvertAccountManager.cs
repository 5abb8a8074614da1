using System;
using AccountsManagerInterfaceUnit;
using ConvertAccountGroupsManagerUnit;
using ConvertTableUnit;
using CyveviaBasicForms;
using AlreVia;
using ReportGeneratorTypesUnit;
using ReportUtilsUnit;
using SysUtils;

namespace ConvertAccountManagerUnit
{
	public partial class TConvertAccountManager : IDisposable
	{
		/// <summary>
		/// Internal to the manager and empty, so any change in behaviour has to come from
		/// TCyveviaReport.
		/// </summary>
		internal class TReport : TCyveviaReport
		{
		}
	}
}
