/*
 * Static constructors for the ShlObj and ShellAPI units each call an empty __InitStaticRecords
 * hook and then force the type initializers of the units they depend on. ShlObj pulls in the
 * widest set, including CommCtrl, ShellAPI, WinInet and UrlMon. Their own constructors in turn
 * initialize System, Windows, ActiveX and Types, so touching ShlObj brings up that whole chain
 * first.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    internal sealed class ShlObj
    {
        internal static void __InitStaticRecords()
        {
        }

        static ShlObj()
        {
            __InitStaticRecords();
            // Running the type's own initializer from inside it does nothing, since the runtime
            // sees it already in progress on this thread.
            RuntimeHelpers.RunClassConstructor(typeof(ShlObj).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ShellAPI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WinInet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UrlMon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
        }
    }

    internal sealed partial class ShellAPI
    {
        internal static void __InitStaticRecords()
        {
        }

        static ShellAPI()
        {
            __InitStaticRecords();
            RuntimeHelpers.RunClassConstructor(typeof(ShellAPI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
        }
    }
}
