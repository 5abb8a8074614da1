/*
 * An empty unit class for the address base namespace, which TCyveviaAddress's static constructor
 * runs.
 */
namespace CyveviaAddressUnit.Units
{
    public sealed class CyveviaAddressUnit
    {
    }
}
