/*
 * Declares an empty sealed class under the Units namespace, with no members.
 */
namespace DelphiDelegateCommandUnit.Units
{
  public sealed class DelphiDelegateCommandUnit
  {
  }
}
