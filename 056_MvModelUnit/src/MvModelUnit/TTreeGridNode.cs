using Borland.Delphi;

namespace MvModelUnit
{
    /// <summary>
    /// A node of a tree grid; its members come in with the parts that call them.
    /// </summary>
    [TUnitName("MvModelUnit")]
    public partial class TTreeGridNode
    {
    }
}
