/*
 * Class object for the TMvRoutineDescriptionHeadFrame view frame: its constructor points at the
 * frame type and at its parent frame class object, and its factory builds new frames owned by a
 * given component.
 */
using AuditDocument;
using AuditModelUnit;
using AuditMvViewUnit;
using AuditNodeFactoryUnit;
using AuditReportOptionAppSettingUnit;
using BaseAppStorageUnit;
using Borland.Delphi;
using Borland.Vcl;
using IMvServiceUnit;
using MvNavigationTreeUnit;
using MvRoutineDescriptionUnit;
using MvServerSetupUnit;
using MvTextModelUnit;
using MVvBaseUnit;
using System;
namespace MvRoutineDescriptionHeadFrameUnit {
    [Borland.Delphi.TUnitNameAttribute("MvRoutineDescriptionHeadFrameUnit")]
    public class TMvRoutineDescriptionHeadFrame : Borland.Vcl.TFrame, AuditMvViewUnit.IAuditViewGui {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class RoutineDescriptionHeadFrameClass : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6 {
            public RoutineDescriptionHeadFrameClass() {
                FInstanceTypeHandle = typeof(TMvRoutineDescriptionHeadFrame).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            /// <summary>
            /// Executed once: stores the single class object in bsp and then runs the frame type's
            /// static constructor, so that constructor has completed before frames are created.
            /// </summary>
            static RoutineDescriptionHeadFrameClass() {
                bsp = new TMvRoutineDescriptionHeadFrame.RoutineDescriptionHeadFrameClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescriptionHeadFrame).TypeHandle);
            }
            /// <summary>
            /// The new frame receives AOwner as its owner component.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) => new TMvRoutineDescriptionHeadFrame(AOwner);
        }
    }
}
