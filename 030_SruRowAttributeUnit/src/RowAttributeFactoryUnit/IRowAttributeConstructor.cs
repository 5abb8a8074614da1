using Borland.Delphi;

namespace RowAttributeFactoryUnit
{
  /// <summary>
  /// What an attribute unit registers with the row attribute factory; the given constructors declare no members.
  /// </summary>
  [TUnitName("RowAttributeFactoryUnit")]
  public interface IRowAttributeConstructor
  {
  }
}
