using Borland.Delphi;

namespace TemplateGuideTypeUnit
{
    /// <summary>What the template guide is run for: a new document, a new financial year, or another job (a conversion).</summary>
    [TUnitName("TemplateGuideTypeUnit")]
    public enum TCalledFromType
    {
        cftNew,
        cftNewYear,
        cftOther
    }

    /// <summary>What the guide does with the audit steps of the document (its choices are read by nothing yet).</summary>
    [TUnitName("TemplateGuideTypeUnit")]
    [System.Flags]
    public enum TAuditStepOptions
    {
    }
}
