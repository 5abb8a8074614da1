namespace ProviderDefaultListUnit
{
    /// <summary>The defaults a data provider's items read their values with (its members come with their callers).</summary>
    [Borland.Delphi.TUnitName("ProviderDefaultListUnit")]
    public class TProviderDefaultList
    {
    }
}

namespace ProviderDefaultListUnit.Units
{
    [Borland.Delphi.TUnitName("ProviderDefaultListUnit")]
    public sealed class ProviderDefaultListUnit
    {
    }
}
