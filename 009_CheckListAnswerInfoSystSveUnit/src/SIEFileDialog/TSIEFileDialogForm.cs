/*
 * Gives the TSIEFileDialogForm form a single class object derived from the TForm class object. It
 * has two factories: one that takes an owner, and one that also forwards a Dummy int and a value
 * of a form-related type.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace SIEFileDialog
{
    [TUnitNameAttribute("SIEFileDialog")]
    public partial class TSIEFileDialogForm : Borland.Vcl.TForm
    {
        [ComVisibleAttribute(false)][CLSCompliantAttribute(false)]
        public partial class Meta : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            /// <summary>
            /// FClassParent is read from a static member of the TForm Meta type, not from an
            /// Instance field.
            /// </summary>
            public Meta() : base() { FInstanceTypeHandle = typeof(TSIEFileDialogForm).TypeHandle; FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TSIEFileDialogForm).TypeHandle);
            }
            
            /// <summary>
            /// Overrides the owner-only base factory, so creating through this class object yields
            /// the file dialog form.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) { return new TSIEFileDialogForm(AOwner); }
            
            /// <summary>
            /// Forwards AOwner, Dummy and a unchanged. The attributes record 0 and the type's
            /// default as their default values.
            /// </summary>
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a) { return new TSIEFileDialogForm(AOwner, Dummy, a); }
            
        }
        
    }
    
}
