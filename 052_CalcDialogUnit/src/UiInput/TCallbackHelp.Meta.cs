using System;
using System.Runtime.InteropServices;

namespace UiInput
{
    internal partial class TCallbackHelp
    {
        /// <summary>
        /// Class reference of TCallbackHelp, the Self of its class methods.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaTCallbackHelp : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public MetaTCallbackHelp()
            {
                FInstanceTypeHandle = typeof(TCallbackHelp).TypeHandle;
            }
        }
    }
}
