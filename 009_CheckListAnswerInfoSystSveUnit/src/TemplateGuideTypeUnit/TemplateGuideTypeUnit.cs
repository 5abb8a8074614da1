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

    /// <summary>
    /// The template guide: the user chooses the templates a document is made from (chart of accounts, audit steps,
    /// word-processor documents) and the guide sets them in the document. The program hands its guide in at start.
    /// </summary>
    [TUnitName("TemplateGuideTypeUnit")]
    public interface ITemplateGuide
    {
        /// <summary>Runs the guide on the document; false when the user cancels it.</summary>
        bool Execute(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, bool LockToNewestChartOfAccount, TCalledFromType CalledFromType, string TemplateName);
    }
}
