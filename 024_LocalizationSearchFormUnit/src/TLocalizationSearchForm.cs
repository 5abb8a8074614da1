/*
 * Builds a class-reference object for TLocalizationSearchForm. A nested type records the form's
 * runtime type and the parent class reference, and keeps one shared instance in bp. Its two
 * overrides create new forms, one from an owner and one from an owner, an int and a name value.
 */
namespace LocalizationSearchFormUnit
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Borland.Delphi;
    using Borland.Vcl;

    [Borland.Delphi.TUnitNameAttribute("LocalizationSearchFormUnit")]
    public partial class TLocalizationSearchForm : Borland.Vcl.TForm
    {
        [CLSCompliant(false), ComVisible(false)]
        public class TLocalizationSearchFormMeta : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public TLocalizationSearchFormMeta()
            {
                this.FInstanceTypeHandle = typeof(TLocalizationSearchForm).TypeHandle;
                this.FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }

            static TLocalizationSearchFormMeta()
            {
                // The static constructor stores a single shared instance in bp, then forces the
                // form's own static constructor to run.
                TLocalizationSearchForm.TLocalizationSearchFormMeta.bp = new TLocalizationSearchForm.TLocalizationSearchFormMeta();
                RuntimeHelpers.RunClassConstructor(typeof(TLocalizationSearchForm).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TLocalizationSearchForm(AOwner);
            }

            /// <summary>
            /// All three arguments go unchanged to the matching form constructor. Dummy defaults to
            /// 0.
            /// </summary>
            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 AName)
            {
                return new TLocalizationSearchForm(AOwner, Dummy, AName);
            }
        }
    }
}
