/*
 * An empty unit class; TDelfForms' static constructor runs its class constructor first.
 */
namespace DelfFormsUnit.Units
{
    public sealed class DelfFormsUnit
    {
    }
}
