using Borland.Delphi;
using Borland.Vcl;
using AccountsManagerInterfaceUnit;
using SystemGlobalsUnit;
using SearchAccountsFormUnit;
using AccountingObjectUnit;

namespace SelectAccountsFormUnit
{
	/// <summary>
	/// Adds nothing to TForm.
	/// </summary>
	public class TSelectAccountsForm : TForm
	{
	}
}
