/*
 * Declares an empty sealed class in this unit's namespace, with no members.
 */
namespace CommandModuleBaseUnit.Units
{
  public sealed class CommandModuleBaseUnit
  {
  }
}
