/*
 * Supplies a per-type descriptor for TProcessRowAttribute: the nested class records the
 * attribute's type handle and parent descriptor, stores one shared instance in ag when first
 * touched, and offers a virtual factory that builds attributes.
 */
using System;

using Borland.Delphi;

using Borland.Vcl;
using System.Security.Permissions;
using System.Runtime.InteropServices;


namespace ProcessRowAttributeUnit {
    [TUnitNameAttribute("ProcessRowAttributeUnit")]
    public partial class TProcessRowAttribute : RowAttributeUnit.TCustomRowAttribute, IDisposable {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class m : RowAttributeUnit.TCustomRowAttribute.__n16ce8390f21994e36c8d608e {
            public m()  {
                FInstanceTypeHandle = typeof(TProcessRowAttribute).TypeHandle;
                FClassParent = RowAttributeUnit.TCustomRowAttribute.__n16ce8390f21994e36c8d608e.__nb235c1e93c71e7796b98d39c;
            }
            
            static m() {
                ag = new TProcessRowAttribute.m();
                // Runs TProcessRowAttribute's static initialisation after ag is assigned.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TProcessRowAttribute).TypeHandle);
            }
            
            /// <summary>
            /// Passes aKind, Selected (default null) and UseParent (default true) unchanged to the
            /// constructor; callers must cast the object result.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(AccountRowManagerTypes.TRowAttributeKind aKind, TStringList Selected = null, bool UseParent = true) {
                object Result = new TProcessRowAttribute(aKind, Selected, UseParent);
                return Result;
            }
        }
    }
}
