/*
 * Builds an in-memory audit storage unit shaped like a saved audit file, for the guide tests to
 * open and then inspect. Under years, the model tree puts the current year first, with its
 * fundamental data and the audit report's settings. When asked, the report settings also get the
 * qualified-opinion node, which holds 25 text and use-block pairs plus any saved user input. Two
 * financial years are registered, the current one first.
 */
using System;
using AuditStorageUnit;
using MvModelUnit;

namespace AvvikRB.Tests
{
    // An open audit file as the guide reads it: the current year's fundamental data, the audit
    // report's settings with its qualified-opinion blocks, and the file's financial year.
    static class AuditFile
    {
        /// <summary>
        /// Model address of the qualified-opinion node; years[1] selects the current year, the
        /// first child that New adds under years.
        /// </summary>
        public const string QualifiedOpininion = "/root/years[1]/report-data/audit-report-data/qualified-opininion";

        /// <summary>
        /// UserInput is the saved answers XML, stored as the user-input string; null leaves that
        /// model out, and WithQualifiedOpininion false drops the whole qualified-opinion node.
        /// </summary>
        public static TAuditStorageUnit New(string UserInput, bool WithQualifiedOpininion = true)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.FileName = "/tmp/revision/Bolaget.rev";
            Unit.ModelManager.Model = new TMd("root");
            TMd Years = Unit.ModelManager.Model.AddModel(new TMd("years"), false);
            TMd Year = Years.AddModel(new TMd("current"), false);
            Years.AddModel(new TMd("previous"), false);
            // Two levels are added: a fundamentaldata node, then a node whose name contains a
            // space, which carries the company id and name the guide shows.
            TMd Data = Year.AddModel(new TMd("fundamentaldata"), false).AddModel(new TMd("fundamental data"), false);
            Data.AddModel(new TStrMd("corporate-idno-edit", "556677-8899"), false);
            Data.AddModel(new TStrMd("firmname-edit", "Bolaget AB"), false);
            TMd Report = Year.AddModel(new TMd("report-data"), false).AddModel(new TMd("audit-report-data"), false);
            Report.AddModel(new TBoolMd("author-singular", true, true), false);
            Report.AddModel(new TBoolMd("made-profit", true, true), false);
            Report.AddModel(new TBoolMd("one-member", false, true), false);
            Report.AddModel(new TBoolMd("CEO", true, true), false);
            Report.AddModel(new TStrMd("date-of-auditors-report-last-year", ""), false);
            if (WithQualifiedOpininion)
            {
                TMd Qualified = Report.AddModel(new TMd("qualified-opininion"), false);
                // Blocks are numbered 1 to 25, and each starts with the text old and is marked
                // used, so tests can see which blocks the guide rewrites or clears.
                for (int i = 1; i <= 25; i++)
                {
                    Qualified.AddModel(new TStrMd("m" + i + "-textblock", "old"), false);
                    Qualified.AddModel(new TBoolMd("m" + i + "-use-block", true, true), false);
                }
                if (UserInput != null)
                    Qualified.AddModel(new TStrMd("user-input", UserInput), false);
            }
            // Financial years are added newest first, with non-calendar bounds; the guide shows
            // the first as the current year and uses the second as last year.
            Unit.FinancialYears.AddFinancialYear(new DateTime(2023, 7, 1), new DateTime(2024, 6, 30));
            Unit.FinancialYears.AddFinancialYear(new DateTime(2022, 7, 1), new DateTime(2023, 6, 30));
            return Unit;
        }
    }
}
