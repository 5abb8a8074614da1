/*
 * Declares an empty sealed class in this unit's namespace, with no members.
 */
namespace AppProcessViewModelUnit.Units
{
  public sealed class AppProcessViewModelUnit
  {
  }
}
