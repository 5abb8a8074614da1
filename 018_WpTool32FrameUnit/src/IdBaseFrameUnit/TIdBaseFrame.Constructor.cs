/*
 * An abstract frame base that implements the node-frame interface; its protected constructor hands
 * the owner to the frame base and does no setup of its own.
 */
using DgdFrameFactoryUnit;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;

namespace IdBaseFrameUnit
{
	[TUnitNameAttribute("IdBaseFrameUnit")]
	public abstract partial class TIdBaseFrame : TFrame, IDgdNodeFrame
	{
		protected TIdBaseFrame(Component aOwner) : base(aOwner)
		{
		}
	}
}
