/*
 * Attaches to TChLiAnswer_InfoSysSve2022_4 a nested MetaClass whose static constructor builds one
 * instance into bxh. That instance carries this type's handle, takes kt.bxg as its parent, and
 * yields fresh objects from CreateInstance.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using System.Drawing.Design;
namespace CheckListAnswer_InfoSystSveUnit2022_4
{
[TUnitName("CheckListAnswer_InfoSystSveUnit2022_4")]
public class TChLiAnswer_InfoSysSve2022_4 : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
{
    [ComVisible(false)]
    [CLSCompliant(false)]
    new public class MetaClass : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kt
    {
        public MetaClass()
        {
            FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle;
            FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kt.bxg;
        }
        virtual public Object CreateInstance()
        {
            return (Object)(new TChLiAnswer_InfoSysSve2022_4());
        }
        static MetaClass()
        {
            // The instance constructor reads kt.bxg here, so that parent value is fetched before
            // the next line forces the outer class's static constructor to run.
            bxh = new TChLiAnswer_InfoSysSve2022_4.MetaClass();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve2022_4).TypeHandle);
        }
    }
}

}
