using Borland.Delphi;

namespace RowAttributeUnit
{
  /// <summary>
  /// The metadata a row manager keeps for one attribute kind; GetInstance gives the object behind
  /// the interface.
  /// </summary>
  [TUnitName("RowAttributeUnit")]
  public interface IRowAttributeMetaData
  {
    object GetInstance();
  }
}
