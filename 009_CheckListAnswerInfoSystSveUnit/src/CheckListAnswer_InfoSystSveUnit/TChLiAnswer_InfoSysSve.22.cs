/*
 * Defines a nested metaclass for TChLiAnswer_InfoSysSve that records the class's type handle and
 * its parent, and builds new instances on request.
 */
using System;

namespace CheckListAnswer_InfoSystSveUnit {
    [Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit")]
    public class TChLiAnswer_InfoSysSve: CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase   {
      [System.Runtime.InteropServices.ComVisible(false)]
      [System.CLSCompliant(false)]
      public class MetaTChLiAnswer_InfoSysSve: CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.iy {
        static MetaTChLiAnswer_InfoSysSve() {
          // The static constructor stores one shared metaclass instance in bsu, then forces
          // TChLiAnswer_InfoSysSve's own static constructor to run.
          bsu = new TChLiAnswer_InfoSysSve.MetaTChLiAnswer_InfoSysSve();
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
        }
        
        public MetaTChLiAnswer_InfoSysSve() {
          FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
          // The parent is read from the static iy.bst.
          FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.iy.bst;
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
