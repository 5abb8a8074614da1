/*
 * Lists the export checks twice. TXbrlError holds them as ordered values, and TXbrlErrors holds
 * them as a 32-bit flags set that can carry several at once. TSetElementType ties the set to its
 * element enum.
 */
using System;
using Borland.Delphi;

namespace BvExportXbrlUnit
{
    /// <summary>
    /// The member order fixes each ordinal, and TXbrlErrors depends on that order.
    /// </summary>
    [Borland.Delphi.TUnitName("BvExportXbrlUnit")]
    public enum TXbrlError : byte
    {
				xeNoFAST,
				xeFASTNotXbrl,
				xeOnlyNormalOrThousand,
				xeNoAnnualReport,
				xeNoSignerOnFAST,
				xeK2Only,
				xeGetLatest,
				xeShowAllSum,
				xeAuditReportSignatureDateMissing,
				xeDateAnnualGeneralMeetingMissing,
				xeAuditReportUnconnected,
				xeAuditReportNotUpdated,
				xeOldAuditReport,
				xeNoAuditReport,
				xeAuditReportModified,
				xeAnnualReportNotUpdated,
				xeK3Only,
				xeAuditorsSignatureNotCorrect,
				xeAnnualRepSignatureNotCorrect,
				xeNoConnectionWithBV,
				xeCompanyDontExistAtBV,
				xeAuditFileNotSaved,
				xeCompanySSNIsWrong
    }
    
    [Borland.Delphi.TUnitName("BvExportXbrlUnit")]
    [System.Serializable]
    [Borland.Delphi.TSetElementType(typeof(TXbrlError))]
    [Flags]
    public enum TXbrlErrors : uint
    {
        /// <summary>
        /// Each flag is 2 raised to the ordinal of the TXbrlError with the same name. xeNoFAST has
        /// ordinal 0 and value 1, and xeCompanySSNIsWrong has ordinal 22 and value 4194304. A set
        /// holding xeK2Only (32) and xeShowAllSum (128) is 160. Adding or moving a TXbrlError
        /// member means updating both enums to keep them aligned.
        /// </summary>
        xeNoFAST = 1,
				xeFASTNotXbrl = 2,
				xeOnlyNormalOrThousand = 4,
				xeNoAnnualReport = 8,
				xeNoSignerOnFAST = 16,
				xeK2Only = 32,
				xeGetLatest = 64,
				xeShowAllSum = 128,
				xeAuditReportSignatureDateMissing = 256,
				xeDateAnnualGeneralMeetingMissing = 512,
				xeAuditReportUnconnected = 1024,
				xeAuditReportNotUpdated = 2048,
				xeOldAuditReport = 4096,
				xeNoAuditReport = 8192,
				xeAuditReportModified = 16384,
				xeAnnualReportNotUpdated = 32768,
				xeK3Only = 65536,
				xeAuditorsSignatureNotCorrect = 131072,
				xeAnnualRepSignatureNotCorrect = 262144,
				xeNoConnectionWithBV = 524288,
				xeCompanyDontExistAtBV = 1048576,
				xeAuditFileNotSaved = 2097152,
				xeCompanySSNIsWrong = 4194304
    }
}
