/*
 * Static constructors for the CommCtrl and ActiveX units make the runtime initialize each unit
 * they depend on, in a fixed order, before their own members are used. Each one first calls its
 * empty __InitStaticRecords hook. It then calls RunClassConstructor on itself, which returns at
 * once because that initializer is already running. After that it calls RunClassConstructor on
 * System, Types, Windows and the other units it needs.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    internal sealed partial class CommCtrl
    {
        internal static void __InitStaticRecords()
        {
        }

        static CommCtrl()
        {
            __InitStaticRecords();
            RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            // ActiveX's own constructor does not reach back to CommCtrl, so there is no cycle
            // between these two.
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
        }
    }

    internal sealed class ActiveX
    {
        internal static void __InitStaticRecords()
        {
        }

        static ActiveX()
        {
            __InitStaticRecords();
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
        }
    }
}
