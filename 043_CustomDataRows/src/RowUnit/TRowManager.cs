using Borland.Delphi;

namespace RowUnit
{
    /// <summary>
    /// The row manager of a tree of rows; its members come in with the parts that call them.
    /// </summary>
    [TUnitName("RowUnit")]
    public partial class TRowManager : TCustomRowManager
    {
    }
}
