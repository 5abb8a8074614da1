using Borland.Vcl;
using Cyvevia.DataModel;
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.Controls
{
	/// <summary>
	/// ViewManager for the Audit module
	/// </summary>
	public class AuditViewManager : ViewManager
	{
		/// <summary>
		/// Returns an instance of the named Delphi frame
		/// </summary>
		/// <returns></returns>
		protected override TFrame GetDelphiNetViewContainer()
		{
			// Passes a null owner to the frame constructor, so the frame is created unowned and
			// the host view manager is left to parent it.
			return new AuditDelphiContentViewFrameUnit.TAuditDelphiContentViewFrame(null);
		}
	}
}
