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
		/// The models are shown, and closed, through the Delphi view manager of the content frame; the WPF view it makes
		/// is shown as this manager's content until it is closed, a Delphi view stays in the content frame.
		/// </summary>
		public AuditViewManager()
		{
			ShowViewEvent += (model, options) =>
			{
				ContentFrame.CYVEVIAViewManager.ShowView(model, options);
				Content = ContentFrame.CYVEVIAViewManager.View == null ? null : ContentFrame.CYVEVIAViewManager.View.GetInstance() as UIElement;
			};
			ViewClosedEvent += sender => { if (ContentFrame != null) ContentFrame.CYVEVIAViewManager.CloseView(ViewResult); Content = null; };
		}

		/// <summary>The frame the Delphi views are shown in; nil before the first model is shown.</summary>
		public AuditDelphiContentViewFrameUnit.TAuditDelphiContentViewFrame ContentFrame
		{
			get { return DelphiViewContainer as AuditDelphiContentViewFrameUnit.TAuditDelphiContentViewFrame; }
		}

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
