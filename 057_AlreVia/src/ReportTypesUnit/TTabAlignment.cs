using Borland.Delphi;

namespace ReportTypesUnit
{
    /// <summary>
    /// How a printed text stands to its x position: it starts there (left), ends there (right) or is
    /// centred on it. The order is the one the print units' numeric casts show: 0 left, 1 centre, 2 right.
    /// </summary>
    [TUnitName("ReportTypesUnit")]
    public enum TTabAlignment : byte
    {
        taLeft,
        taCenter,
        taRight
    }
}
