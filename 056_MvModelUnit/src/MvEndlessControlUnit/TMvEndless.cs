using Borland.Delphi;

namespace MvEndlessControlUnit
{
    /// <summary>
    /// The endless grid control; its members come in with the parts that call them.
    /// </summary>
    [TUnitName("MvEndlessControlUnit")]
    public partial class TMvEndless
    {
    }
}
