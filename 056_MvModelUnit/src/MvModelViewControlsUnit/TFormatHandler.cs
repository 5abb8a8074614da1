using Borland.Delphi;

namespace MvModelViewControlsUnit
{
    /// <summary>Named by the unit's type list only; no member of it is called in the tree.</summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TFormatHandler
    {
    }
}
