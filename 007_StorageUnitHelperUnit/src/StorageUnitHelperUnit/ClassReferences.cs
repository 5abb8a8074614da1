/*
 * Declares a static field on a nested class of TStorageUnitHelper, typed by that nested class
 * itself.
 */
namespace StorageUnitHelperUnit
{
  public partial class TStorageUnitHelper
  {
    public partial class TStorageUnitHelperMeta
    {
      public static TStorageUnitHelperMeta StorageUnitHelperMeta;
    }
  }
}
