/*
 * An empty unit class for the address interface namespace, with nothing to initialise.
 */
namespace CyveviaAddressInterfaceUnit.Units
{
    public sealed class CyveviaAddressInterfaceUnit
    {
    }
}
