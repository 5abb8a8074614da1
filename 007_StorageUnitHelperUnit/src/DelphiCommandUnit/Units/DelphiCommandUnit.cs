/*
 * Declares an empty sealed class under the Units namespace, with no members.
 */
namespace DelphiCommandUnit.Units
{
  public sealed class DelphiCommandUnit
  {
  }
}
