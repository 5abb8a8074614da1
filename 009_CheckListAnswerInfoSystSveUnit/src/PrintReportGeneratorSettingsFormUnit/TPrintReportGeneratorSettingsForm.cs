/*
 * Gives the TPrintReportGeneratorSettingsForm form a single class object derived from the TForm
 * class object. It has two factories: one that takes an owner, and one that also takes a Dummy int
 * and a value of a form-related type.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace PrintReportGeneratorSettingsFormUnit
{
    [TUnitNameAttribute("PrintReportGeneratorSettingsFormUnit")]
    public partial class TPrintReportGeneratorSettingsForm : Borland.Vcl.TForm
    {
        [ComVisibleAttribute(false)][CLSCompliantAttribute(false)]
        public partial class Meta : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            /// <summary>
            /// The parent link comes from a static member of the TForm Meta type rather than from
            /// an Instance field.
            /// </summary>
            public Meta() : base() { FInstanceTypeHandle = typeof(TPrintReportGeneratorSettingsForm).TypeHandle; FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintReportGeneratorSettingsForm).TypeHandle);
            }
            
            /// <summary>
            /// Overrides the owner-only base factory so the TForm class object creates this
            /// settings form.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) { return new TPrintReportGeneratorSettingsForm(AOwner); }
            
            /// <summary>
            /// Forwards AOwner, Dummy and a unchanged. The attributes record 0 and the type's
            /// default as their default values.
            /// </summary>
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a) { return new TPrintReportGeneratorSettingsForm(AOwner, Dummy, a); }
            
        }
        
    }
    
}
