/*
 * Unit class whose static constructor makes the System unit, and then the base address factory
 * unit, initialise before it does.
 */
using System.Runtime.CompilerServices;

namespace MvCyveviaAddressFactoryUnit.Units
{
    public sealed class MvCyveviaAddressFactoryUnit
    {
        static MvCyveviaAddressFactoryUnit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressFactoryUnit.Units.CyveviaAddressFactoryUnit).TypeHandle);
        }
    }
}
