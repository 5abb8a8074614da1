/*
 * Gives TBvExportXbrl and TXbrlSigner each a class reference: one shared meta-class instance whose
 * constructor stores the described type's handle in FInstanceTypeHandle. Each unit also gets an
 * empty unit class tagged with its name.
 */
using Borland.Delphi;

namespace BvExportXbrlUnit
{
    public partial class TBvExportXbrl
    {
        /// <summary>
        /// Class reference of TBvExportXbrl.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTBvExportXbrl : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Created when the meta class is first initialized; every caller shares this one
            /// instance.
            /// </summary>
            public static readonly MetaTBvExportXbrl Instance = new MetaTBvExportXbrl();

            public MetaTBvExportXbrl()
            {
                // Each instance, not just Instance, stores TBvExportXbrl's handle.
                this.FInstanceTypeHandle = typeof(TBvExportXbrl).TypeHandle;
            }
        }
    }
}

namespace BvExportXbrlUnit.Units
{
    [TUnitName("BvExportXbrlUnit")]
    public sealed class BvExportXbrlUnit
    {
    }
}

namespace BvBasicInformationUnit
{
    public partial class TXbrlSigner
    {
        /// <summary>
        /// Class reference of TXbrlSigner.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTXbrlSigner : __na21253d601aa31a4612b438b
        {
            public static readonly MetaTXbrlSigner Instance = new MetaTXbrlSigner();

            public MetaTXbrlSigner()
            {
                // Same pattern as above, but with TXbrlSigner's handle.
                this.FInstanceTypeHandle = typeof(TXbrlSigner).TypeHandle;
            }
        }
    }
}

namespace BvBasicInformationUnit.Units
{
    [TUnitName("BvBasicInformationUnit")]
    public sealed class BvBasicInformationUnit
    {
    }
}
