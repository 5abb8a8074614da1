/*
 * Supplies the metaclass for TEditRowExclusionsForm, a TForm subclass. The singleton is created in
 * a static constructor, which then forces the form class's static constructor. Two overridden
 * factories build the form. One takes only an owning component; the other also takes Dummy and
 * aFormState, whose default-value attributes are 0 and a zero cast to the form-state enum.
 */
using System;
using System.ComponentModel;
using Forms;
using Controls;
using StdCtrls;
using ComCtrls;
using RowAttributeUnit;
using ApplicationVariablesUnit;
using RowUnit;
using CheckLst;
using ApplicationSettingsRowAttributeUnit;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace EditRowExclusionsFormUnit
{
    [Borland.Delphi.TUnitNameAttribute("EditRowExclusionsFormUnit")]
    public partial class TEditRowExclusionsForm : Borland.Vcl.TForm
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTEditRowExclusionsForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            /// <summary>
            /// Single instance, set once by the static constructor below.
            /// </summary>
            public static MetaTEditRowExclusionsForm Instance;
            
            public MetaTEditRowExclusionsForm() : base()
            {
                FInstanceTypeHandle = typeof(TEditRowExclusionsForm).TypeHandle;
                // Reads the parent link from a static member of the TForm metaclass.
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            
            static MetaTEditRowExclusionsForm()
            {
                Instance = new MetaTEditRowExclusionsForm();
                // Runs after Instance is assigned, so the form class's static constructor can
                // already read it.
                RuntimeHelpers.RunClassConstructor(typeof(TEditRowExclusionsForm).TypeHandle);
            }
            
            /// <summary>
            /// Overrides the base form factory, so a call made through the TForm metaclass type
            /// produces this form class.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                System.Object Result = (System.Object)(new TEditRowExclusionsForm(AOwner));
                
                return Result;
            }
            /// <summary>
            /// Passes all three arguments unchanged to the matching three-argument form
            /// constructor.
            /// </summary>
            public override System.Object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue( (System.Int32)(0))] System.Int32 Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue( (Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 aFormState)
            {
                System.Object Result = (System.Object)(new TEditRowExclusionsForm(AOwner, Dummy, aFormState));
                
                return Result;
            }
        }
        
    }
    
    
}
