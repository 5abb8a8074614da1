/*
 * Supplies the metaclass for TRowExclusionAttributeForm, a TForm subclass. Its static constructor
 * creates the singleton and then forces the form class's static constructor. Two factories
 * override the TForm metaclass ones: one takes an owner, and the other also takes Dummy and
 * aFormState with zero default-value attributes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RowExclusionAttributeFormUnit
{
    [Borland.Delphi.TUnitNameAttribute("RowExclusionAttributeFormUnit")]
    public partial class TRowExclusionAttributeForm : Borland.Vcl.TForm
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTRowExclusionAttributeForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            /// <summary>
            /// The one instance created by the static constructor.
            /// </summary>
            public static MetaTRowExclusionAttributeForm Instance;
            
            public MetaTRowExclusionAttributeForm() : base()
            {
                FInstanceTypeHandle = typeof(TRowExclusionAttributeForm).TypeHandle;
                // Takes the parent link from the TForm metaclass, as the other forms do.
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            
            static MetaTRowExclusionAttributeForm()
            {
                Instance = new MetaTRowExclusionAttributeForm();
                RuntimeHelpers.RunClassConstructor(typeof(TRowExclusionAttributeForm).TypeHandle);
            }
            
            /// <summary>
            /// Builds the form for the given owner. Unlike some sibling factories, there is no
            /// explicit cast to object, which makes no difference to the returned value.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                System.Object Result = new TRowExclusionAttributeForm(AOwner);
                
                return Result;
            }
            /// <summary>
            /// Passes owner, Dummy and aFormState straight to the three-argument constructor.
            /// </summary>
            public override System.Object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue( (System.Int32)(0))] System.Int32 Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue( (Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 aFormState)
            {
                System.Object Result = new TRowExclusionAttributeForm(AOwner, Dummy, aFormState);
                
                return Result;
            }
        }
        
    }
    
    
}
