/*
 * Class object for TTrackingConfirmationForm: it records the form's type handle and parent class,
 * holds one shared ClassDef created by its static constructor, and overrides two factory methods
 * that construct the form for an owner, one of them also taking a dummy value and a position.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TrackingConfirmationFormUnit
{
    [Borland.Delphi.TUnitName("TrackingConfirmationFormUnit")]
    public partial class TTrackingConfirmationForm : Borland.Vcl.TForm
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class MetaTTrackingConfirmationForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public MetaTTrackingConfirmationForm()
            {
                FInstanceTypeHandle = typeof(TTrackingConfirmationForm).TypeHandle;
                // Links to the parent class object so lookups that walk the class chain reach
                // TForm.
                FClassParent = __nb235c1e93c71e7796b98d39c;
            }

            static MetaTTrackingConfirmationForm()
            {
                // ClassDef is created before the form's static constructor runs.
                ClassDef = new TTrackingConfirmationForm.MetaTTrackingConfirmationForm();
                RuntimeHelpers.RunClassConstructor(typeof(TTrackingConfirmationForm).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object Result = new TTrackingConfirmationForm(AOwner);
                return Result;
            }

            /// <summary>
            /// APosition defaults to poDesigned and Dummy to 0; both pass straight to the form's
            /// constructor.
            /// </summary>
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.poDesigned)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 APosition)
            {
                object Result = new TTrackingConfirmationForm(AOwner, Dummy, APosition);
                return Result;
            }
        }
    }
}
