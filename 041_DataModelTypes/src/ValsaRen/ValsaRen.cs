/*
 * Declares a parameterless callback that returns a boolean.
 */
using Borland.Delphi;

namespace ValsaRen {
	[TUnitNameAttribute("ValsaRen")]
	public delegate bool TLastModalEvent();
}
