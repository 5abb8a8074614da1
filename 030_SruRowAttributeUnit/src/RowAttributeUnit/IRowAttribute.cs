using Borland.Delphi;

namespace RowAttributeUnit
{
  /// <summary>
  /// An attribute of a data row; GetInstance gives the attribute object behind the interface.
  /// </summary>
  [TUnitName("RowAttributeUnit")]
  public interface IRowAttribute
  {
    object GetInstance();
  }
}
