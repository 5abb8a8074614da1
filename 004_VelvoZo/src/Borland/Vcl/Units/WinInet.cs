/*
 * Static constructor for WinInet runs its empty __InitStaticRecords hook, then makes sure System
 * and Windows are initialized before WinInet's members are used.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    internal sealed class WinInet
    {
        internal static void __InitStaticRecords()
        {
        }

        static WinInet()
        {
            __InitStaticRecords();
            RuntimeHelpers.RunClassConstructor(typeof(WinInet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
        }
    }
}
