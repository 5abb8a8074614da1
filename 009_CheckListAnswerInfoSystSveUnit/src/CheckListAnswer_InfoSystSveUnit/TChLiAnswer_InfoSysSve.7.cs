/*
 * Declares TChLiAnswer_InfoSysSve, which adds no members to its base, plus a nested meta class
 * whose static constructor stores an instance in bqo, records this answer type and its parent, and
 * builds new answer objects.
 */
namespace CheckListAnswer_InfoSystSveUnit {
    using System;
    using CheckListAnswer_InfoSystBaseUnit;
    
    
    [Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit")]
    public class TChLiAnswer_InfoSysSve : TChLiAnswer_InfoSysBase {
        
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class TChLiAnswer_InfoSysSveMeta : TChLiAnswer_InfoSysBase.ix {
            
            public TChLiAnswer_InfoSysSveMeta() : 
                    base() {
                this.FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
                // The parent is whatever the base meta class holds in bqn.
                this.FClassParent = TChLiAnswer_InfoSysBase.ix.bqn;
            }
            
            static TChLiAnswer_InfoSysSveMeta() {
                TChLiAnswer_InfoSysSve.TChLiAnswer_InfoSysSveMeta.bqo = new TChLiAnswer_InfoSysSve.TChLiAnswer_InfoSysSveMeta();
                // Forces the outer class's static initialization to run once this meta object
                // exists.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
            }
            
            /// <summary>
            /// Each call returns a fresh object.
            /// </summary>
            public virtual object CreateInstance() {
                return new TChLiAnswer_InfoSysSve();
            }
        }
    }
}
