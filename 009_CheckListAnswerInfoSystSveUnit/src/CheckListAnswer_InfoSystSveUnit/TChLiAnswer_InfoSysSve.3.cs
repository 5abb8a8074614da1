/*
 * Describes TChLiAnswer_InfoSysSve at run time: nested class jc stores that type's handle and a
 * parent value, keeps one shared instance of itself in brx, and creates new TChLiAnswer_InfoSysSve
 * objects on request.
 */
#pragma warning disable 0219

namespace CheckListAnswer_InfoSystSveUnit {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Delphi.System;
    using CheckListAnswer_InfoSystBaseUnit;

    [Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit")]
    public class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase {
        [System.CLSCompliant(false)]
        [ComVisible(false)]
        new public partial class jc : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jb {
            public jc() {
                this.FInstanceTypeHandle = typeof(CheckListAnswer_InfoSystSveUnit.TChLiAnswer_InfoSysSve).TypeHandle;
                // The parent value comes from jb.brw, so that static field must already be set
                // when any jc is constructed.
                this.FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jb.brw;
            }
            
            static jc() {
                CheckListAnswer_InfoSystSveUnit.TChLiAnswer_InfoSysSve.jc.brx = new CheckListAnswer_InfoSystSveUnit.TChLiAnswer_InfoSysSve.jc();
                // Running the outer type's static constructor here means that type is initialized
                // once brx exists.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListAnswer_InfoSystSveUnit.TChLiAnswer_InfoSysSve).TypeHandle);
            }
            
            /// <summary>
            /// Each call returns a new TChLiAnswer_InfoSysSve built with its parameterless
            /// constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() {
                return new CheckListAnswer_InfoSystSveUnit.TChLiAnswer_InfoSysSve();
            }
        }
    }
}
#pragma warning restore 0219
