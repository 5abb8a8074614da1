/*
 * Declares an empty sealed class, which holds no state or behavior.
 */
namespace XbrlComplexTypeUnit.Units
{
    /// <summary>
    /// Sealed, so no type can inherit from it.
    /// </summary>
    public sealed class XbrlComplexTypeUnit
    {
    }
}
