using System;
using System.Runtime.InteropServices;

namespace MergeFileDataUnit
{
    public partial class TMergeFileResult
    {
        /// <summary>
        /// Class reference of TMergeFileResult (the class methods take it as Self).
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public partial class dq : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public dq()
            {
                FInstanceTypeHandle = typeof(TMergeFileResult).TypeHandle;
            }
        }
    }
}
