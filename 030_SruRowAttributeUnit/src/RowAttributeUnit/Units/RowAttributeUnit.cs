/*
 * An empty sealed class whose class constructor the static constructors of TCustomRowAttribute and
 * TCustomRowAttributeMetaData run.
 */
namespace RowAttributeUnit.Units
{
  public sealed class RowAttributeUnit
  {
  }
}
