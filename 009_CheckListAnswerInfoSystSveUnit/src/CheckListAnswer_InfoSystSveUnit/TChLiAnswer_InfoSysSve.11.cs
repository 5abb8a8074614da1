/*
 * Supplies the class-reference object for TChLiAnswer_InfoSysSve: one shared metaclass instance
 * records the instance type, links to the base class's metaclass as its parent, and builds new
 * instances through its parameterless constructor.
 */
using Borland.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CheckListAnswer_InfoSystBaseUnit;

namespace CheckListAnswer_InfoSystSveUnit
{
    [TUnitName("CheckListAnswer_InfoSystSveUnit")]
    public partial class TChLiAnswer_InfoSysSve : TChLiAnswer_InfoSysBase
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public new partial class MetaClass : TChLiAnswer_InfoSysBase.MetaClass
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
                FClassParent = TChLiAnswer_InfoSysBase.MetaClass.Instance;
            }

            static MetaClass()
            {
                Instance = new TChLiAnswer_InfoSysSve.MetaClass();
                // Assigns the singleton first, then forces the outer class's static constructor to
                // run so its static state is ready before instances are made.
                RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
            }

            public virtual object __Create() => new TChLiAnswer_InfoSysSve();
        }
    }
}
