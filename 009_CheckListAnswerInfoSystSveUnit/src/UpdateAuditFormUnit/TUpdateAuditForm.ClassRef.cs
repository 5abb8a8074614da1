using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace UpdateAuditFormUnit
{
    public partial class TUpdateAuditForm
    {
        /// <summary>The class reference of TUpdateAuditForm (its class methods take it as Self).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class oa : __na21253d601aa31a4612b438b
        {
            public static readonly oa bxj = new oa();

            public oa()
            {
                FInstanceTypeHandle = typeof(TUpdateAuditForm).TypeHandle;
            }
        }
    }
}
