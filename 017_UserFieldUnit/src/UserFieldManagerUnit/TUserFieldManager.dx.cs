/*
 * Class reference of TUserFieldManager: the constructor records the type handle of the instances
 * it describes, and the virtual method creates a new TUserFieldManager on each call.
 */
using System;
using System.Runtime.InteropServices;

namespace UserFieldManagerUnit
{
    public partial class TUserFieldManager
    {
        /// <summary>
        /// Class reference of TUserFieldManager.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public partial class dx : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public dx()
            {
                FInstanceTypeHandle = typeof(TUserFieldManager).TypeHandle;
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TUserFieldManager();
            }
        }
    }
}
