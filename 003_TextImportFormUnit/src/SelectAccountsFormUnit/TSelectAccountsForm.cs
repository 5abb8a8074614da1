using Borland.Delphi;
using Borland.Vcl;
using AccountsManagerInterfaceUnit;

namespace SelectAccountsFormUnit
{
	/// <summary>
	/// Adds nothing to TForm.
	/// </summary>
	public partial class TSelectAccountsForm : TForm
	{
	}
}
