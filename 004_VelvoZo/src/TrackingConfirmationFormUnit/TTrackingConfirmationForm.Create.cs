/*
 * Two constructors of the tracking consent form that add nothing: each passes its owner, and for
 * the second also the dummy value and flags, to the base form.
 */
using System.ComponentModel;
using Borland.Vcl;

namespace TrackingConfirmationFormUnit
{
	public partial class TTrackingConfirmationForm
	{
		public TTrackingConfirmationForm(Component AOwner) : base(AOwner)
		{
		}

		public TTrackingConfirmationForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 AFlags) : base(AOwner, Dummy, AFlags)
		{
		}
	}
}
