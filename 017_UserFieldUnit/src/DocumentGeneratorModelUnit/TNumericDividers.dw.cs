using System;
using System.Runtime.InteropServices;

namespace DocumentGeneratorModelUnit
{
    public partial class TNumericDividers
    {
        /// <summary>
        /// Class reference of TNumericDividers (the class methods take it as Self).
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public partial class dw : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public dw()
            {
                FInstanceTypeHandle = typeof(TNumericDividers).TypeHandle;
            }
        }
    }
}
