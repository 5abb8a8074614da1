namespace IDelphiFormServiceUnit
{
    /// <summary>
    /// Options for showing a Delphi form; null asks for the defaults.
    /// </summary>
    [Borland.Delphi.TUnitName("IDelphiFormServiceUnit")]
    public class TDelphiFormOptions
    {
    }
}
