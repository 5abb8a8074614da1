/*
 * Gives THostForm a metaclass object derived from TForm's, which records THostForm's type handle
 * and parent metaclass and keeps one shared instance built in its static constructor. It overrides
 * both creation methods, so calls through the base metaclass produce THostForm objects, either
 * from an owner alone or from an owner, a Dummy value and a print scale.
 */
using Borland.Vcl;
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace HostFormUnit
{
    [global::Borland.Delphi.TUnitNameAttribute(@"HostFormUnit")]
    public partial class THostForm : TForm
    {
        [global::System.CLSCompliant(false)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        public class THostFormMeta : TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public THostFormMeta(): base()
            {
                FInstanceTypeHandle = typeof(THostForm).TypeHandle;
                FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }


            static THostFormMeta()
            {
                THostForm.THostFormMeta.f = new global::HostFormUnit.THostForm.THostFormMeta();
                // The shared instance is assigned first, so THostForm's static constructor runs
                // with it already in place.
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THostForm).TypeHandle);
            }


            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                System.Object Result = default(System.Object);
                Result = (System.Object)(new THostForm(AOwner));
                return Result;
            }


            /// <summary>
            /// Callers that omit the optional arguments get Dummy 0 and PrintScale None, and both
            /// are passed unchanged to the THostForm constructor.
            /// </summary>
            public override System.Object __n031d950c2947446590b0e203(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.None)] TCustomForm.__n0be0df517a220723ab663310 PrintScale)
            {
                object Result = null;
                Result = (object)(new global::HostFormUnit.THostForm(AOwner, Dummy, PrintScale));
                return Result;
            }
        }
    }
}
