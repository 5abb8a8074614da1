/*
 * Holds the unit's static setup. Its constructor runs the System, Classes and StrUtils unit
 * initializers in that order and then calls Initialize, which is empty.
 */
namespace SieReaderStringListUnit.Units
{
    public sealed class SieReaderStringListUnit
    {
        static SieReaderStringListUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            Initialize();
        }
        /// <summary>
        /// Empty, so nothing happens after the three dependent unit initializers have run.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
