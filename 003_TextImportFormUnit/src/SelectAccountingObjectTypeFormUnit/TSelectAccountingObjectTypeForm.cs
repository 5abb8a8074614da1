/*
 * Declares a form class with an empty body; it behaves exactly as TForm.
 */
using Borland.Delphi;
using Borland.Vcl;
using AccountingObjectUnit;
using AccountsManagerInterfaceUnit;
using CyveviaAccountingObjectTypesUnit;
using SQLProviderTypesUnit;
using SystemGlobalsUnit;

namespace SelectAccountingObjectTypeFormUnit
{
	public class TSelectAccountingObjectTypeForm : TForm
	{
	}
}
