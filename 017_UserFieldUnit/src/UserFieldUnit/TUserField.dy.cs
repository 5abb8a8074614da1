using System;
using System.Runtime.InteropServices;

namespace UserFieldUnit
{
    public abstract partial class TUserField
    {
        /// <summary>
        /// Class reference of TUserField; the class is abstract, so it makes no instances.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public partial class dy : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            /// <summary>The class reference (the callers' name for it).</summary>
            public static dy __nb235c1e93c71e7796b98d39c = new dy();

            public dy()
            {
                FInstanceTypeHandle = typeof(TUserField).TypeHandle;
            }
        }
    }
}
