/*
 * Declares, in this part of the partial class TChLiAnswer_InfoSysSve, a nested MetaClass that
 * hides the base one. Its static constructor keeps one instance in bxi, which records this type's
 * handle and the parent kt.bxg, and CreateInstance returns a new TChLiAnswer_InfoSysSve.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using System.Drawing.Design;

namespace CheckListAnswer_InfoSystSveUnit
{
[TUnitName("CheckListAnswer_InfoSystSveUnit")]
public partial class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
{
    [ComVisible(false)]
    [CLSCompliant(false)]
    new public class MetaClass : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kt
    {
        public MetaClass()
        {
            FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
            FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kt.bxg;
        }
        /// <summary>
        /// Returns the new object typed only as Object, so a caller that holds just the class
        /// reference must cast it back to TChLiAnswer_InfoSysSve.
        /// </summary>
        virtual public Object CreateInstance()
        {
            return (Object)(new TChLiAnswer_InfoSysSve());
        }
        static MetaClass()
        {
            bxi = new TChLiAnswer_InfoSysSve.MetaClass();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
        }
    }
}

}
