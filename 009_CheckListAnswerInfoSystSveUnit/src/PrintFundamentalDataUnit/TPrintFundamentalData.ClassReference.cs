/*
 * A class reference for TPrintFundamentalData: one shared Instance, made by the static
 * constructor, records the printout's type handle and parent class, and its override of
 * __n44d8890f883820620ec58307 builds a new printout from the four arguments it is given.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PrintFundamentalDataUnit
{
    public partial class TPrintFundamentalData
    {
        /// <summary>The printout's class reference (TPrintFundamentalData.2.cs repeats it as TPrintFundamentalDataMeta and is not built).</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TClassRef : AuditPrint.TAuditMvPrintout.gm
        {
            public static TClassRef Instance;

            public TClassRef()
            {
                FInstanceTypeHandle = typeof(TPrintFundamentalData).TypeHandle;
                FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
            }

            static TClassRef()
            {
                Instance = new TClassRef();
                // Forces the printout's own static constructor to run as soon as the reference is
                // set up, so its static state is ready before the reference is used.
                RuntimeHelpers.RunClassConstructor(typeof(TPrintFundamentalData).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintFundamentalData(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
