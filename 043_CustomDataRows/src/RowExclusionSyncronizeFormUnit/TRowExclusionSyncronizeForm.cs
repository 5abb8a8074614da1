/*
 * Supplies the metaclass for TRowExclusionSyncronizeForm, a TForm subclass. The static constructor
 * creates the singleton and only afterwards forces the form class's static constructor, so that
 * constructor can read Instance. Two factories override the TForm metaclass versions: one builds
 * the form from an owner, and one also forwards Dummy and aFormState, whose default-value
 * attributes are zero.
 */
using System;
using System.ComponentModel;
using Forms;
using Controls;
using StdCtrls;
using ComCtrls;
using AccountRowManagerXml;
using RowAttributeUnit;
using RowAttributeTypes;
using FunctionHandlerUnit;
using AccountsManagerUnit;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RowExclusionSyncronizeFormUnit
{
    [Borland.Delphi.TUnitNameAttribute("RowExclusionSyncronizeFormUnit")]
    public partial class TRowExclusionSyncronizeForm : Borland.Vcl.TForm
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTRowExclusionSyncronizeForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            /// <summary>
            /// Single instance, assigned by the static constructor below.
            /// </summary>
            public static MetaTRowExclusionSyncronizeForm Instance;
            
            public MetaTRowExclusionSyncronizeForm() : base()
            {
                FInstanceTypeHandle = typeof(TRowExclusionSyncronizeForm).TypeHandle;
                // The parent link is the TForm metaclass member used by every form metaclass in
                // this namespace group.
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            
            static MetaTRowExclusionSyncronizeForm()
            {
                Instance = new MetaTRowExclusionSyncronizeForm();
                // A type initializer runs at most once, so this call has no further effect if
                // TRowExclusionSyncronizeForm was already initialized.
                RuntimeHelpers.RunClassConstructor(typeof(TRowExclusionSyncronizeForm).TypeHandle);
            }
            
            /// <summary>
            /// Builds the form for the given owner component.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                System.Object Result = (System.Object)(new TRowExclusionSyncronizeForm(AOwner));
                
                return Result;
            }
            /// <summary>
            /// Forwards owner, Dummy and aFormState unchanged to the three-argument form
            /// constructor.
            /// </summary>
            public override System.Object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue( (System.Int32)(0))] System.Int32 Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue( (Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 aFormState)
            {
                System.Object Result = (System.Object)(new TRowExclusionSyncronizeForm(AOwner, Dummy, aFormState));
                
                return Result;
            }
        }
        
    }
    
    
}
