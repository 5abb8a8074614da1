/*
 * An empty unit class whose class constructor StandardExternalFunctionsUnit runs during its
 * initialisation.
 */
namespace DelfTypesUnit.Units
{
    public sealed class DelfTypesUnit
    {
    }
}
