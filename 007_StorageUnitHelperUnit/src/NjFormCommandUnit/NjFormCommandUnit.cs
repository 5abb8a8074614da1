/*
 * Declares a callback receiving the sending form command and an integer instance.
 */
using Borland.Delphi;

namespace NjFormCommandUnit
{
	#region Global Types
	[TUnitNameAttribute("NjFormCommandUnit")]
	public delegate void TNjOnShowFormMethod(TNjFormCommand Sender, int Instance);

	#endregion
}
