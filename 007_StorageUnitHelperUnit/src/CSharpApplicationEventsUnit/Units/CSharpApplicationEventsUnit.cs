/*
 * Declares an empty sealed class in this unit's namespace, with no members.
 */
namespace CSharpApplicationEventsUnit.Units
{
  public sealed class CSharpApplicationEventsUnit
  {
  }
}
