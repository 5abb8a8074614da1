/*
 * Describes TChLiAnswer_InfoSysSve through a nested class-reference object, built once in a static
 * constructor, which records the type it stands for and its parent class and creates new objects
 * on request.
 */
using System;
using System.CodeDom;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Vcl;

namespace CheckListAnswer_InfoSystSveUnit
{
    [Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit")]
    public class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TChLiAnswer_InfoSysSveClass : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.iy
        {
            public TChLiAnswer_InfoSysSveClass()
            {
                FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
                // The parent is taken from the base's brc field as it stands when this constructor
                // runs.
                FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.iy.brc;
            }

            static TChLiAnswer_InfoSysSveClass()
            {
                // The shared instance is stored in brd first, and only then is the outer type's
                // static constructor forced to run.
                brd = new TChLiAnswer_InfoSysSve.TChLiAnswer_InfoSysSveClass();
                RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Each call returns a new object built with the parameterless constructor.
                return new TChLiAnswer_InfoSysSve();
            }
        }
    }
}
