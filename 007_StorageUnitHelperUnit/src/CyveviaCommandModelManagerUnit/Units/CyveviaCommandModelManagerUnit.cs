/*
 * Declares an empty sealed class in this unit's namespace, with no members.
 */
namespace CyveviaCommandModelManagerUnit.Units
{
  public sealed class CyveviaCommandModelManagerUnit
  {
  }
}
