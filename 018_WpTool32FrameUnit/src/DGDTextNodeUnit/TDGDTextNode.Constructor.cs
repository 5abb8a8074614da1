/*
 * A windowed VCL control class whose only constructor passes its owner straight to the base
 * control.
 */
using Borland.Vcl;
using System.ComponentModel;
using Borland.Delphi;

namespace DGDTextNodeUnit
{
	[TUnitNameAttribute("DGDTextNodeUnit")]
	public class TDGDTextNode : TWinControl
	{
		public TDGDTextNode(Component aOwner) : base(aOwner) { }
	}
}
