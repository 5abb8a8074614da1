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
            public dy()
            {
                FInstanceTypeHandle = typeof(TUserField).TypeHandle;
            }
        }
    }
}
