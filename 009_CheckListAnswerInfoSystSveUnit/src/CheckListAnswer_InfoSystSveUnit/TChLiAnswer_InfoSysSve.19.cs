/*
 * Pairs a class that adds nothing of its own to TChLiAnswer_InfoSysBase with a nested je that
 * records its type handle and parent, stores one je in bug, and creates new instances.
 */
using System;
using System.Windows.Forms;
using CheckListAnswer_InfoSystBaseUnit;

namespace CheckListAnswer_InfoSystSveUnit
{
    [Borland.Delphi.TUnitName(@"CheckListAnswer_InfoSystSveUnit")]
    public class TChLiAnswer_InfoSysSve : TChLiAnswer_InfoSysBase
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class je : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jc
        {
            public je() : base()
            {
                FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
                FClassParent = TChLiAnswer_InfoSysBase.jc.bue;
            }

            static je()
            {
                bug = new TChLiAnswer_InfoSysSve.je();
                // Runs the outer class's static constructor right after bug is set; the runtime
                // skips it if it has already run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307() => new TChLiAnswer_InfoSysSve();
        }
    }
}
