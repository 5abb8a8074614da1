/*
 * Gives TChLiAnswer_InfoSysNor2022_4 a class-reference object. The nested MetaClass hides the base
 * one, and its static constructor creates a single instance and stores it in bxj. That instance
 * records this type's handle, takes kt.bxg as its parent, and builds new objects through
 * CreateInstance.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using System.Drawing.Design;
namespace CheckListAnswer_InfoSystNorUnit2022_4
{
[TUnitName("CheckListAnswer_InfoSystNorUnit2022_4")]
public class TChLiAnswer_InfoSysNor2022_4 : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
{
    [ComVisible(false)]
    [CLSCompliant(false)]
    new public class MetaClass : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kt
    {
        public MetaClass()
        {
            FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysNor2022_4).TypeHandle;
            FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.kt.bxg;
        }
        virtual public Object CreateInstance()
        {
            return (Object)(new TChLiAnswer_InfoSysNor2022_4());
        }
        static MetaClass()
        {
            bxj = new TChLiAnswer_InfoSysNor2022_4.MetaClass();
            // Runs the outer class's static constructor right after bxj is set. The runtime does
            // nothing here if that constructor has already run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysNor2022_4).TypeHandle);
        }
    }
}

}
