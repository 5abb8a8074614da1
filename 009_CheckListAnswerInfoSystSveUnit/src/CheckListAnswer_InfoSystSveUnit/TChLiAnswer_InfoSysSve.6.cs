/*
 * Builds a class-reference object for TChLiAnswer_InfoSysSve that records the type's handle, links
 * to the base type's shared instance as its parent, and creates new TChLiAnswer_InfoSysSve objects
 * on request.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;

namespace CheckListAnswer_InfoSystSveUnit
{
    #region Type Declarations
    [Borland.Delphi.TUnitName(@"CheckListAnswer_InfoSystSveUnit")]
    public partial class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class jc : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jb {
            public jc():base() {
                FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
                FClassParent = TChLiAnswer_InfoSysBase.jb.Instance;
            }
            static jc() {
                // The shared Instance is created once, when jc is first touched.
                Instance = new jc();
                // Runs the outer class's static constructor so its static setup happens together
                // with this registration.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
            }
            /// <summary>
            /// The result is typed as object, so callers must cast it.
            /// </summary>
            public virtual object CreateInstance() => new TChLiAnswer_InfoSysSve();
        }
    }
    #endregion Type Declarations
}
