/*
 * Declares the unit class of DelfFormConnectionsUnit, which is sealed and memberless.
 */
namespace DelfFormConnectionsUnit.Units
{
    public sealed class DelfFormConnectionsUnit
    {
    }
}
