/*
 * Tab control that saves its window handle when WM_DESTROY (0x2) arrives, before the base handler
 * runs. After WM_NCDESTROY (0x82), the last message a window receives, it passes that handle to
 * Core.TPageControlMemoryFix.RemoveHandleControlRelation.
 */
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;

namespace VelvoNex {
    [TUnitName("VelvoNex")]
    public class TCyveviaTabControl : TTabControl {
        public object FSavedHandle;
        [MessageMethod(0x2)]
        public virtual void WMDestroy(ref TWMNoParams Message)
        {
            FSavedHandle = WindowHandle;
            base.WMDestroy(ref Message);
        }

        [MessageMethod(0x82)]
        public virtual void WMNCDestroy(ref TWMNoParams Message)
        {
            base.WMNCDestroy(ref Message);
            Core.TPageControlMemoryFix.RemoveHandleControlRelation(FSavedHandle);
        }

        public TCyveviaTabControl(Component AOwner) : base(AOwner) {
        }
    }
}
