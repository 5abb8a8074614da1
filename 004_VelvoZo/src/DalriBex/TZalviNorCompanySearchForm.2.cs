/*
 * Supplies the metaclass object for the company search form. Its static constructor stores one
 * shared instance and then forces the form's own static constructor to run. The instance records
 * the form's runtime type and its parent metaclass, and its two overridden factory methods build
 * new forms.
 */
namespace DalriBex
{
    using DalriBex;
    using PrilaRio.Units;
    using DorviLio.Units;
    using VelvoZo.Units;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using CyveviaSystemUtils.Units;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using webservices;

    [TUnitName("DalriBex")]
    public partial class TZalviNorCompanySearchForm : TForm
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TZalviNorCompanySearchFormClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public TZalviNorCompanySearchFormClass()
            {
                this.FInstanceTypeHandle = typeof(TZalviNorCompanySearchForm).TypeHandle;
                this.FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }

            static TZalviNorCompanySearchFormClass()
            {
                ClassesInstance = new TZalviNorCompanySearchFormClass();
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorCompanySearchForm).TypeHandle);
            }

            /// <summary>
            /// Returns a new form owned by AOwner on every call; nothing is cached or reused.
            /// </summary>
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                object obj2 = new TZalviNorCompanySearchForm(AOwner);
                return obj2;
            }

            /// <summary>
            /// Dummy and e are passed through unchanged, so a caller that omits them gets 0 and the
            /// zero value of e's type.
            /// </summary>
            public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0), In] TCustomForm.__n0be0df517a220723ab663310 e)
            {
                object obj2 = new TZalviNorCompanySearchForm(AOwner, Dummy, e);
                return obj2;
            }
        }
    }
}
