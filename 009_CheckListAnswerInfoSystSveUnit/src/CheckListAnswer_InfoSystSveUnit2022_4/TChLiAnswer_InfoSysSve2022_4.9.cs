/*
 * Pairs a class that adds nothing of its own to TChLiAnswer_InfoSysBase with a nested jd that
 * records its type handle and parent, stores one jd in buf, and makes new instances on request.
 */
using System;
using System.Windows.Forms;
using CheckListAnswer_InfoSystBaseUnit;

namespace CheckListAnswer_InfoSystSveUnit2022_4
{
    [Borland.Delphi.TUnitName(@"CheckListAnswer_InfoSystSveUnit2022_4")]
    public class TChLiAnswer_InfoSysSve2022_4 : TChLiAnswer_InfoSysBase
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class jd : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.jc
        {
            public jd() : base()
            {
                FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle;
                FClassParent = TChLiAnswer_InfoSysBase.jc.bue;
            }

            static jd()
            {
                buf = new TChLiAnswer_InfoSysSve2022_4.jd();
                // Runs the outer class's static constructor only after buf is set; the runtime
                // ignores the call if that constructor already ran.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307() => new TChLiAnswer_InfoSysSve2022_4();
        }
    }
}
