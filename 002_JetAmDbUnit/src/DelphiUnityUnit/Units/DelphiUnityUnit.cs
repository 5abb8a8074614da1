/*
 * Declares an empty unit class with no members or state.
 */
namespace DelphiUnityUnit.Units
{
  public sealed class DelphiUnityUnit
  {
  }
}
