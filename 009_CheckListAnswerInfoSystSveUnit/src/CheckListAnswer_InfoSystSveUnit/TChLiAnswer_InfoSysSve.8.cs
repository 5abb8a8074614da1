/*
 * Describes TChLiAnswer_InfoSysSve through a nested class iw: each iw records that class's type
 * handle and a parent value taken from the base's iv.bql, the static constructor keeps one iw in
 * bqm, and an override builds new TChLiAnswer_InfoSysSve objects.
 */
using Borland.Delphi;
using System;

namespace CheckListAnswer_InfoSystSveUnit
{
	[TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit")]
	public class TChLiAnswer_InfoSysSve:CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
        #region iw
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class iw:CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.iv
        {
            public iw()
            {
                // Constructor
                FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
                FClassParent = TChLiAnswer_InfoSysBase.iv.bql;
            }
            static iw()
            {
                // bqm is set before the outer class's static constructor runs, so that instance
                // already exists when it does.
                bqm = new TChLiAnswer_InfoSysSve.iw();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
            }
            /// <summary>
            /// Returns a new TChLiAnswer_InfoSysSve on each call.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307()
            {
                return new TChLiAnswer_InfoSysSve();
            }
        }
        #endregion iw
    }
}
