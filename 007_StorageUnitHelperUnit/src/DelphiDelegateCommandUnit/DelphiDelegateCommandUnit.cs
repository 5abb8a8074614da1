/*
 * Declares two command callbacks: one answers whether execution is possible for a parameter, the
 * other executes with it.
 */
using Borland.Delphi;

namespace DelphiDelegateCommandUnit
{
	#region Global Types
	[TUnitNameAttribute("DelphiDelegateCommandUnit")]
	public delegate bool TCanExecuteCommandMethod(object parameter);

	[TUnitNameAttribute("DelphiDelegateCommandUnit")]
	public delegate void TExecuteCommandMethod(object parameter);

	#endregion
}
