/*
 * Declares an empty sealed class under the Units namespace, with no members.
 */
namespace NjFormCommandUnit.Units
{
  public sealed class NjFormCommandUnit
  {
  }
}
