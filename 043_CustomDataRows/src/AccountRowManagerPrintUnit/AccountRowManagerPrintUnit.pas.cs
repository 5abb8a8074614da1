using System;
using Borland.Delphi;
using DataProviderInterfaceUnit;
using AlreVia;
using CustomVisualRows;
namespace AccountRowManagerPrintUnit
{
	/// <summary>
	/// Settings for the row manager i.e what fields to print.
	/// </summary>
	[TUnitName("AccountRowManagerPrintUnit")]
	public class TAccountRowManagerPrintSettings
	{
	} ;
	/// <summary>
	/// A print components that integrates a row manager into it's main report. 
	/// </summary><remarks>
	/// See also <see cref="TAccountRowManagerCyveviaReport"/> this also print account row analyse data plus the accounts
	/// <br/>comprising the analyse.
	/// </remarks>
	[TUnitName("AccountRowManagerPrintUnit")]
	public partial class TAccountRowManagerPrint : IDisposable
	{
	} ;
	/// <summary>
	/// Internal, so it cannot be used from outside this assembly. Unlike the other types in this
	/// file, it carries no TUnitName attribute.
	/// </summary>
	internal class TAccountRowManagerAnalyseReport : TCyveviaReport
	{
	} ;

	/// <summary>
	/// A print component that integrates a row manager into it's main report. 
	/// </summary><remarks>
	/// Initialisation requires a data provider and an account row manager to print. Additional 
	/// settings are used to specify which fields are printed.
	/// <br/>See also <see cref="AccountRowManagerPrintUnit.TAccountRowManagerPrint"/>.
	/// </remarks>
	[TUnitName("AccountRowManagerPrintUnit")]
	public class TAccountRowManagerCyveviaReport : TCyveviaReport
	{
	} ;
}
