/*
 * Declares this unit's class: sealed, empty, and with nothing to initialise.
 */
namespace StructuredInfoListviewFormUnit.Units
{
    public sealed class StructuredInfoListviewFormUnit
    {
    }
}
