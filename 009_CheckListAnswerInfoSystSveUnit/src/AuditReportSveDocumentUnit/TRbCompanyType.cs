using Borland.Delphi;

namespace AuditReportSveDocumentUnit
{
    /// <summary>
    /// The company form the audit report is written for (the report's radio group): the companies with a managing director
    /// (1, 2), the partnerships (3, 4), the foundations (5 to 7) and the registered religious communities (8 to 10); the
    /// settings printout chooses its options by these ranges.
    /// </summary>
    [TUnitName("AuditReportSveDocumentUnit")]
    public enum TRbCompanyType : byte
    {
        ctNone,
        ctAB,
        ctEF,
        ctHB,
        ctKB,
        ctFoundationAnnualReport,
        ctFoundation,
        ctFoundationAffiliated,
        ctReligiousCommunity,
        ctReligiousParish,
        ctReligiousOther
    }
}
