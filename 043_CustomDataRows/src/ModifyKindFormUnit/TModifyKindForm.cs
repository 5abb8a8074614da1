/*
 * Supplies the metaclass for TModifyKindForm, a form derived from TForm. The static constructor
 * stores the singleton first and then forces the form class's static constructor. Both factories
 * override the TForm metaclass versions. One builds the form from its owner; the other also passes
 * Dummy and aFormState, which carry default-value attributes of zero.
 */
using System;
using System.ComponentModel;
using Forms;
using Controls;
using StdCtrls;
using ExtCtrls;
using ComCtrls;
using AddressManagerTypes;
using AccountRowManagerXml;
using AccountRowManagerTypes;
using StorageTypes;
using ApplicationVariablesUnit;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace ModifyKindFormUnit
{
    [Borland.Delphi.TUnitNameAttribute("ModifyKindFormUnit")]
    public partial class TModifyKindForm : Borland.Vcl.TForm
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTModifyKindForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            /// <summary>
            /// Set once in the static constructor and shared by all callers.
            /// </summary>
            public static MetaTModifyKindForm Instance;
            
            public MetaTModifyKindForm() : base()
            {
                FInstanceTypeHandle = typeof(TModifyKindForm).TypeHandle;
                // The parent link is the same TForm metaclass member used by the other form
                // metaclasses.
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            
            static MetaTModifyKindForm()
            {
                Instance = new MetaTModifyKindForm();
                RuntimeHelpers.RunClassConstructor(typeof(TModifyKindForm).TypeHandle);
            }
            
            /// <summary>
            /// Builds the form for the given owner component.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                System.Object Result = (System.Object)(new TModifyKindForm(AOwner));
                
                return Result;
            }
            /// <summary>
            /// Forwards owner, Dummy and aFormState unchanged to the three-argument constructor.
            /// </summary>
            public override System.Object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue( (System.Int32)(0))] System.Int32 Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue( (Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 aFormState)
            {
                System.Object Result = (System.Object)(new TModifyKindForm(AOwner, Dummy, aFormState));
                
                return Result;
            }
        }
        
    }
    
    
}
