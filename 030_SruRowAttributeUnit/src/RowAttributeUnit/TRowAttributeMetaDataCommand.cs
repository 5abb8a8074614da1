using Borland.Delphi;

namespace RowAttributeUnit
{
  /// <summary>
  /// What attribute metadata asks its owner through its notifier.
  /// </summary>
  [TUnitName("RowAttributeUnit")]
  public enum TRowAttributeMetaDataCommand : byte
  {
    mdcGetRowManager
  }

  /// <summary>
  /// The owner's answer to attribute metadata: for mdcGetRowManager, Param becomes the row manager.
  /// </summary>
  [TUnitName("RowAttributeUnit")]
  public delegate void TRowAttributeMetaDataNotifier(IRowAttributeMetaData Sender, TRowAttributeMetaDataCommand Command, ref object Param);

  /// <summary>
  /// Called for each attribute of the kind a row manager iterates; false stops the iteration.
  /// </summary>
  [TUnitName("RowAttributeUnit")]
  public delegate bool TIterateAttributeCallback(object aOwner, IRowAttribute Attribute, object Data);
}
