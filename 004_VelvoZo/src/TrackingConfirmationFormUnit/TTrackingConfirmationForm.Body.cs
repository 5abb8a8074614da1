using Borland.Delphi;

namespace TrackingConfirmationFormUnit
{
	/// <summary>
	/// The dialog asking the user to allow usage tracking; DontShow is its "do not ask again" box.
	/// </summary>
	public partial class TTrackingConfirmationForm
	{
		public bool DontShow;

		/// <summary>
		/// Shows a dialog of the class given and tells whether the user allowed tracking (Yes).
		/// </summary>
		[TMethod(4u)]
		public static bool ShowDlg(TTrackingConfirmationFormClass Self, ref bool DontShow)
		{
			TTrackingConfirmationForm Form = (TTrackingConfirmationForm)Self.__n44d8890f883820620ec58307(null);
			try
			{
				Form.DontShow = DontShow;
				bool Result = Form.ShowModal() == Borland.Vcl.Units.Controls.mrYes;
				DontShow = Form.DontShow;
				return Result;
			}
			finally
			{
				Form.Free();
			}
		}
	}
}
