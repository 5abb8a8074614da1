/*
 * The static constructor makes the Delphi System unit's class constructor run first, then calls
 * the empty Initialization hook.
 */
namespace HelpSystemUnit.Units
{
    public sealed class HelpSystemUnit
    {
        static HelpSystemUnit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Initialization();
        }

        public static void Initialization()
        {
        }
    }
}
