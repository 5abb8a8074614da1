/*
 * Static constructor for UrlMon calls its empty __InitStaticRecords hook, then forces
 * initialization of System, Windows and ActiveX so those are ready before UrlMon is used.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    internal sealed class UrlMon
    {
        internal static void __InitStaticRecords()
        {
        }

        static UrlMon()
        {
            __InitStaticRecords();
            RuntimeHelpers.RunClassConstructor(typeof(UrlMon).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
        }
    }
}
