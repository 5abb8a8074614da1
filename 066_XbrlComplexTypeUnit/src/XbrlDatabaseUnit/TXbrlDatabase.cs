/*
 * Provides a nested helper whose single shared instance records the TXbrlDatabase type handle and
 * can create new TXbrlDatabase objects.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace XbrlDatabaseUnit
{
    [Borland.Delphi.TUnitNameAttribute("XbrlDatabaseUnit")]
    public partial class TXbrlDatabase : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class cw : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static cw jy;

            static cw()
            {
                jy = new cw();
                // Forces TXbrlDatabase's static initializer to run once this helper is first used.
                RuntimeHelpers.RunClassConstructor(typeof(TXbrlDatabase).TypeHandle);
            }
            public cw()
            {
                // Stores TXbrlDatabase's handle in the inherited field, whatever subclass is
                // constructed.
                this.FInstanceTypeHandle = typeof(TXbrlDatabase).TypeHandle;
            }

            /// <summary>
            /// Returns a new default-constructed TXbrlDatabase, typed as object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object result = new TXbrlDatabase();
                return result;
            }
        }
    }
}
