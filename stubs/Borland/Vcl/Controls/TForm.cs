// Stand-in for Borland.Vcl's TForm, with the class references (metaclasses) that form units derive theirs from.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
    public class TForm : TCustomForm
    {
        /// <summary>Class reference of TForm under its compiled name.</summary>
        [CLSCompliant(false)]
        public class __n5b1e0a34e8ae09a62a0eb5a3 : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly __n5b1e0a34e8ae09a62a0eb5a3 __nb235c1e93c71e7796b98d39c = new __n5b1e0a34e8ae09a62a0eb5a3();

            /// <summary>Singleton slots that derived form units fill with their own class reference.</summary>
            public static __n5b1e0a34e8ae09a62a0eb5a3 f, bp;

            public __n5b1e0a34e8ae09a62a0eb5a3() { FInstanceTypeHandle = typeof(TForm).TypeHandle; }

            public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TForm(AOwner); }

            public virtual object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 Kind)
            {
                return new TForm(AOwner, Dummy, Kind);
            }
        }

        /// <summary>Class reference of TForm under its readable name.</summary>
        [CLSCompliant(false)]
        public class MetaTForm : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly MetaTForm Instance = new MetaTForm();
            public static MetaTForm StaticClassInfo { get { return Instance; } }

            /// <summary>The class reference a derived form unit registers for itself.</summary>
            public static MetaTForm __Meta;

            public MetaTForm() { FInstanceTypeHandle = typeof(TForm).TypeHandle; }

            public virtual object Create(Component Owner) { return new TForm(Owner); }

            public virtual object Create(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((TFormBorderStyle)0)] TFormBorderStyle BorderStyle)
            {
                return new TForm(AOwner, Dummy, BorderStyle);
            }

            public virtual object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 Dummy2)
            {
                return new TForm(AOwner, Dummy, Dummy2);
            }
        }

        public TForm(Component AOwner) : base(AOwner) { }

        public TForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 Kind) : base(AOwner, Dummy, Kind) { }

        public TForm(Component AOwner, int Dummy, TFormBorderStyle ABorderStyle) : base(AOwner, Dummy, ABorderStyle) { }

        public TForm(Component AOwner, int Dummy, TCustomForm.TCreateMode CreateMode) : base(AOwner, Dummy, CreateMode) { }
    }
}
