/*
 * Runs the Delphi System unit's class constructor first, whenever this unit is first touched.
 */
using System.Runtime.CompilerServices;

namespace CyveviaAddressFactoryUnit.Units
{
    public sealed class CyveviaAddressFactoryUnit
    {
        static CyveviaAddressFactoryUnit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        }
    }
}
