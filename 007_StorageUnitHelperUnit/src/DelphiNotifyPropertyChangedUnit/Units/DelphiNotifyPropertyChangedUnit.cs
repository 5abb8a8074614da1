/*
 * Declares an empty sealed class under the Units namespace, with no members.
 */
namespace DelphiNotifyPropertyChangedUnit.Units
{
  public sealed class DelphiNotifyPropertyChangedUnit
  {
  }
}
