/*
 * Supplies the metaclass for the person search form. Its static constructor stores one shared
 * instance and forces the form's static constructor. Its two overridden factories create new
 * forms, either from an owner alone or from an owner together with Dummy and e.
 */
namespace ZalriVel
{
    using PrilaRio.Units;
    using ZalriVel;
    using DorviLio.Units;
    using VelvoZo.Units;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using CyveviaSystemUtils.Units;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [TUnitName("ZalriVel")]
    public partial class TZalviNorPersonSearchForm : TForm
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class TZalviNorPersonSearchFormClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public TZalviNorPersonSearchFormClass()
            {
                this.FInstanceTypeHandle = typeof(TZalviNorPersonSearchForm).TypeHandle;
                // The parent is the TForm metaclass entry, so this form's metaclass sits directly
                // under the base form in the chain.
                this.FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }

            static TZalviNorPersonSearchFormClass()
            {
                ClassesInstance = new TZalviNorPersonSearchFormClass();
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorPersonSearchForm).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object obj2 = new TZalviNorPersonSearchForm(AOwner);
                return obj2;
            }

            /// <summary>
            /// Dummy and e are forwarded unchanged; if omitted, they default to 0 and the zero
            /// value of e's type.
            /// </summary>
            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0), In] TCustomForm.__n0be0df517a220723ab663310 e)
            {
                object obj2 = new TZalviNorPersonSearchForm(AOwner, Dummy, e);
                return obj2;
            }
        }
    }
}
