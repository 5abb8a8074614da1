/*
 * Holds a nested helper for TContentManagerViewComponent that records the component's type handle
 * and parent class link, and builds new component instances for a given owner.
 */
using System.Runtime.CompilerServices;
using System;
using Borland.Delphi;
using Borland.Vcl;
namespace ContentManagerViewComponentUnit {
    [Borland.Delphi.TUnitNameAttribute("ContentManagerViewComponentUnit")]
    public partial class TContentManagerViewComponent : Borland.Vcl.TWinControl {
        #region Внутренний класс для паттерна
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new class n : Borland.Vcl.TWinControl.__n5ba6374a88a2a02f3be7817a {
            public n() {
                // Ties this helper to TContentManagerViewComponent through its runtime type
                // handle, while FClassParent points at the matching TWinControl helper.
                FInstanceTypeHandle = typeof(TContentManagerViewComponent).TypeHandle;
                FClassParent = Borland.Vcl.TWinControl.__n5ba6374a88a2a02f3be7817a.__nb235c1e93c71e7796b98d39c;
            }//n()
            /// <summary>
            /// Creates one instance of this helper into ay, then forces the component's own static
            /// constructor to run right away.
            /// </summary>
            static n() {
                ay = new n();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TContentManagerViewComponent).TypeHandle);
            }//cctor()
            /// <summary>
            /// Для того, что бы создавать экземпляры этого компонента
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                object result;
                // Passes the owner straight to the component constructor and returns the result
                // typed as object.
                result = new TContentManagerViewComponent(AOwner);
                return result;
            }//__n44d8890f883820620ec58307()
        }
        #endregion Внутренний класс для паттерна
    }//TContentManagerViewComponent
}//ContentManagerViewComponentUnit
