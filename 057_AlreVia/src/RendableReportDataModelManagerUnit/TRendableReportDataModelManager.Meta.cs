/*
 * Supplies the manager's class reference: TMeta keeps one shared Instance that records the
 * manager's runtime type handle and points to TMEPModelManagerClass's Instance as its parent. The
 * nested TCreator.TMeta adds nothing to its base class.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace RendableReportDataModelManagerUnit
{
    public partial class TRendableReportDataModelManager
    {
        /// <summary>The class reference the storage unit takes the manager by.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class TMeta : TMEPModelManagerClass
        {
            public static readonly TMeta Instance = new TMeta();

            public TMeta()
            {
                FInstanceTypeHandle = typeof(TRendableReportDataModelManager).TypeHandle;
                FClassParent = TMEPModelManagerClass.Instance;
            }
        }

        internal partial class TCreator
        {
            [CLSCompliant(false), ComVisible(false)]
            public class TMeta : __na21253d601aa31a4612b438b
            {
            }
        }
    }
}
