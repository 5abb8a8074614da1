/*
 * A concrete frame that builds on the abstract base frame and also declares the tool node-frame
 * interface; constructing it only forwards the owner up the chain.
 */
using Borland.Vcl;
using IdBaseFrameUnit;
using DgdFrameFactoryUnit;
using Borland.Delphi;
using System.ComponentModel;

namespace WpTool32FrameUnit
{
	[TUnitNameAttribute("WpTool32FrameUnit")]
	public class TWpTool32Frame : TIdBaseFrame, IWpToolNodeFrame, IDgdNodeFrame
	{
		public TWpTool32Frame(Component aOwner) : base(aOwner)
		{
		}
	}
}
