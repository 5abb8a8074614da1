using Borland.Delphi;

namespace DGDStreamUnit
{
    /// <summary>
    /// The data provider events a compile hands to the template's fields (TReportCompilerSettings.DataProviderEvents);
    /// nothing in the tree reads or fills it.
    /// </summary>
    [TUnitName("DGDStreamUnit")]
    public class TDataProviderEventList
    {
    }
}
