/*
 * Prints a company's fundamental data as one report body: company details, authorized signatories,
 * investments, shareholders, real owners, owners, business data, bookkeeping contacts and file
 * import details. All label text comes from a text file loaded into a string list, and each
 * section reads fixed positions in it, with most sections gated by the list's length.
 * PrintBodyContent hands over to the static PrintBodyContentToReport, which builds one
 * TPrintContext (report, labels, two number formatters) and passes it by ref to a helper per
 * table. Each helper reads its grid from the fundamental data model at "/root/years[1]/" and lays
 * text out against a row frame's cell end positions, setting the border style before each NewRow.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using AuditPrint;

namespace PrintFundamentalDataUnit
{
    ///<summary>Generates the fundamental data report </summary>
    [Borland.Delphi.TUnitName("PrintFundamentalDataUnit")]
    public partial class TPrintFundamentalData : TAuditMvPrintout
    {
        /// <summary>
        /// Bundles what every section printer needs, so helpers take one ref parameter instead of
        /// four. PrintBodyContentToReport fills it once; the helpers only read it.
        /// </summary>
        private struct TPrintContext
        {
            public TAuditMvPrintout Report;
            /// <summary>
            /// Label texts loaded from the label file, addressed purely by position; moving a line
            /// in that file changes which label every index below prints.
            /// </summary>
            public TStringList StringList;
            /// <summary>
            /// Formatter for whole-number columns (share counts, votes); FD_2Dec below is used for
            /// the monetary columns. Both are freed in the finally block of
            /// PrintBodyContentToReport.
            /// </summary>
            public FormatListUnit.TFormatFloat FD_0Dec;
            public FormatListUnit.TFormatFloat FD_2Dec;
        }

        /// <summary>
        /// Working state for printing two real-owner grid rows side by side. It is passed by ref
        /// through PrintTextRow, PrintCombinedTextRow, PrintDateRow, PrintYesNoRow and
        /// PrintColumnRows, so each one sees the wrapped lists and flags the previous one set.
        /// </summary>
        private struct TOwnerPairContext
        {
            /// <summary>
            /// One-based grid row printed in the middle column; the row after it, GridRowIdx + 1,
            /// fills the right-hand column.
            /// </summary>
            public int GridRowIdx;
            public CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame;
            public MvModelUnit.TGridMd GridModel;
            /// <summary>
            /// Wrapped lines for the label column, the left owner's value and the right owner's
            /// value. Each Print*Row call overwrites them before PrintColumnRows walks them.
            /// </summary>
            public MemoTextSplitUnit.TMemoLines Col1StringList;
            public MemoTextSplitUnit.TMemoLines Col2StringList;
            public MemoTextSplitUnit.TMemoLines Col3StringList;
            /// <summary>
            /// Line cursor used by PrintColumnRows while it steps through the three wrapped lists
            /// in parallel.
            /// </summary>
            public int HeadlineRow;
            /// <summary>
            /// True when grid row GridRowIdx + 1 counts as empty by IsGridRowEmpty; it suppresses
            /// right-column values and is passed to the border setter so the last column is treated
            /// differently.
            /// </summary>
            public bool ClearLastColumn;
        }

        /// <summary>
        /// Forces the type initializer of the unit class
        /// PrintFundamentalDataUnit.Units.PrintFundamentalDataUnit to run before this class is
        /// first used, so any unit-level setup it does is in place before a report prints.
        /// </summary>
        static TPrintFundamentalData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintFundamentalDataUnit.Units.PrintFundamentalDataUnit).TypeHandle);
        }

        /// <summary>
        /// Only forwards its arguments to TAuditMvPrintout; all printing happens later through
        /// PrintBodyContent.
        /// </summary>
        public TPrintFundamentalData(String ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, String FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        /// <summary>
        /// Writes the whole report body in a fixed order. It loads the labels, prints company
        /// details when there are more than 15 labels, the ownership and business block when there
        /// are more than 32, the bookkeeping block when there are more than 36, and file-import
        /// details whenever an import file name is stored. The attachment list comes last.
        /// </summary>
        [Borland.Delphi.TMethod(4)]
        internal static void PrintBodyContentToReport(TPrintFundamentalData.TClassRef Self, String BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            // Context is a local struct. Its fields are assigned here and below before any helper
            // receives it by ref, so every helper writes to the same Report and reads the same
            // labels and formatters.
            TPrintContext Context;
            Context.Report = Report;
            int i = 0;
            // Holds the wrapped lines of whatever long text is printed at the moment; it is
            // reassigned by each LongTextSplit call below.
            MemoTextSplitUnit.TMemoLines Col1StringList;
            String s;
            String BookkeepingAgency;
            String Consultant;
            String Telephone;
            int j = 0;
            MvModelUnit.TGridMd GridModel;
            int HeadlineRow = 0;
            MvModelUnit.TColMd Col1Md;
            MvModelUnit.TColMd Col2Md;
            // The label list and both formatters are created before the try block, so the finally
            // block can free them even if loading the file or any print step throws.
            Context.StringList = new TStringList();
            // Zero-decimal formatter used by NumberPrint for integer columns; the one on the next
            // line keeps two decimals for nominal values and capital.
            Context.FD_0Dec = new FormatListUnit.TFormatFloat(CyveviaFormattingUnit.TShowZero.szShowZero, CyveviaFormattingUnit.TShowThousandOptions.SP, "", false, CyveviaFormattingUnit.TDecimalSeparator.dsDefault, 0, 0, FormatListUnit.TFormatFloat.TFloatRounding.frNone);
            Context.FD_2Dec = new FormatListUnit.TFormatFloat(CyveviaFormattingUnit.TShowZero.szShowZero, CyveviaFormattingUnit.TShowThousandOptions.SP, "", false, CyveviaFormattingUnit.TDecimalSeparator.dsDefault, 2, 2, FormatListUnit.TFormatFloat.TFloatRounding.frNone);
            try
            {
                // Fills the label list from "FundamentalData.txt". Every later get_Strings(n)
                // depends on the line order of that file.
                AuditPrint.Units.AuditPrint.FillStringListFromFile(Context.StringList, "FundamentalData.txt");
                // The company-details block reads labels 0 to 15, so it needs at least 16 lines.
                // With fewer, the block is skipped rather than indexing past the end.
                if (Context.StringList.Count > 15)
                {
                    // The section headline goes at x = 0 in the headline font. In the rows that
                    // follow, the label sits at x = 0 and the value at x = 85, which forms the
                    // two-column layout used through this method.
                    Context.Report.TextPrint(Context.StringList.get_Strings(0), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeadline), ReportTypesUnit.TTabAlignment.taLeft);
                    Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    // The firm name uses LongTextPrint from x = 85 up to the right margin, so a
                    // long name wraps instead of running off the page. The other simple fields
                    // print on one line.
                    s = CompDataUnit.TCompData.GetFirmName(Context.Report.AppStorageUnit);
                    // Every field in this block follows the same rule: an empty value prints
                    // neither label nor row, so unset fields leave no blank lines.
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(1), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.LongTextPrint(s, 85.0, Context.Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TRowSpacing.rsNormal, 0);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetCompanyIdNo(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(2), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetClientNo(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(3), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetCompanyType(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(4), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(CompDataUnit.TCompData.GetCompanyType(Context.Report.AppStorageUnit), 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    // Financial year 1 being non-empty decides whether the whole year list prints.
                    // The label appears once, and each year then prints on its own row at x = 85.
                    s = CompDataUnit.TCompData.GetWholeFinancialYear(Context.Report.AppStorageUnit, 1);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(5), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        int k1 = 1;
                        // Inclusive loop over years 1 to GetFinancialYearCount. The end is bumped
                        // by one and the loop runs until i reaches it, so a count of 3 gives j = 4
                        // and prints years 1, 2 and 3. A count of 0 fails the j >= i test and
                        // prints nothing.
                        j = CompDataUnit.TCompData.GetFinancialYearCount(Context.Report.AppStorageUnit);
                        i = k1;
                        if (j >= i)
                        {
                            j++;
                            do
                            {
                                Context.Report.TextPrint(CompDataUnit.TCompData.GetWholeFinancialYear(Context.Report.AppStorageUnit, i), 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                                i++;
                            }
                            while (i != j);
                        }
                        // The custom spacing of 6 sets the year list apart from the contact fields
                        // that follow.
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6);
                    }
                    s = CompDataUnit.TCompData.GetContactPerson(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(6), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetFirmAddress_Street(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(7), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetFirmAddress_2_Street(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        // The second street line uses label index 46, outside the 0 to 15 range
                        // this block otherwise uses, so the label file must have at least 47 lines
                        // when this field is filled.
                        Context.Report.TextPrint(Context.StringList.get_Strings(46), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetFirmAddress_ZipCode(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(8), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetFirmAddress_Town(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(9), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetFirmAddress_Country(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(10), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        // After the country line, an extra custom row of spacing 6 ends the
                        // address group. Email and web, below, close their group the same way.
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6);
                    }
                    s = CompDataUnit.TCompData.GetEmailAddr(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(11), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetWebAddr(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(12), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6);
                    }
                    s = CompDataUnit.TCompData.GetWholeFirmTelephone(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(13), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetWholeFirmCellphone(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(14), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetWholeFirmFax(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(15), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    // The larger custom spacing of 23 ends the company-details section; the same
                    // value closes each later section.
                    Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23);
                }
                // The ownership and business block uses labels up to index 32 in its own lines,
                // hence the Count > 32 test. Some helpers and lines also reach higher indexes (for
                // example 47, 52 to 67).
                if (Context.StringList.Count > 32)
                {
                    Context.Report.TextPrint(Context.StringList.get_Strings(16), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeadline), ReportTypesUnit.TTabAlignment.taLeft);
                    Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    // The signatory table is printed right under the section headline and before
                    // the signatory terms text.
                    PrintAuthorizedSignatories(ref Context);
                    s = CompDataUnit.TCompData.GetTermsAuthorizedsignatory(Context.Report.AppStorageUnit);
                    // Line breaks in the stored text are turned into spaces so that LongTextSplit
                    // reflows it as one paragraph across the page width.
                    s = Borland.Vcl.Units.SysUtils.StringReplace(s, "\r\n", " ", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(47), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        // Wraps the text between x = 2 and x = 180. Each resulting line is then
                        // printed at x = 0 on its own row.
                        Col1StringList = Context.Report.LongTextSplit(s, 2.0, 180.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                        i = 0;
                        for (; Col1StringList.Count > i; i++)
                        {
                            Context.Report.TextPrint((Col1StringList.get_Items(i)).JustGetText(), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            // A new row is started only between lines, not after the last one. The
                            // NewRow after the loop ends the final line, so there is no blank row
                            // between this text and the next field.
                            if (i < Col1StringList.Count-1) Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        }
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    // The parent registration date is formatted as text first. Formatting a zero
                    // date still produces text, so the explicit zero comparison is what keeps an
                    // unset date from printing.
                    s = Borland.Vcl.Units.SysUtils.DateToStr(CompDataUnit.TCompData.GetParentRegDate(Context.Report.AppStorageUnit));
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0 && CompDataUnit.TCompData.GetParentRegDate(Context.Report.AppStorageUnit) != (TDateTime)0.0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(18), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    // This spacing row is added whether or not the date printed, so it always
                    // separates the registration date area from the domicile fields.
                    Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23);
                    s = CompDataUnit.TCompData.GetParentDomicile(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(19), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetParentIdNo(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(20), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6);
                    }
                    // The investments table comes after the parent company fields and before the
                    // notes text held in label 67.
                    PrintInvestments(ref Context);
                    s = CompDataUnit.TCompData.GetTermsSASHNotes(Context.Report.AppStorageUnit);
                    s = Borland.Vcl.Units.SysUtils.StringReplace(s, "\r\n", " ", Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase);
                    // Same wrap-and-print pattern as the signatory terms, but without a closing
                    // NewRow inside the if. The unconditional NewRow after it ends the last line,
                    // or adds a plain row when the text is empty.
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(67), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        Col1StringList = Context.Report.LongTextSplit(s, 2.0, 180.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                        i = 0;
                        for (; Col1StringList.Count > i; i++)
                        {
                            Context.Report.TextPrint((Col1StringList.get_Items(i)).JustGetText(), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            if (i < Col1StringList.Count-1) Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        }
                    }
                    Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    // The three ownership tables print in this order. Each one checks its own grid
                    // and prints nothing when the grid is missing or has no rows.
                    PrintShareholders(ref Context);
                    Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    PrintRealOwners(ref Context);
                    PrintOwners(ref Context);
                    // Business data fields follow the same rule as the company details: an empty
                    // value prints neither label nor row.
                    s = CompDataUnit.TCompData.GetBusinessData_SalesInterval(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(30), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetBusinessData_EmployeeInterval(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(31), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint(s, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetBusinessCode(Context.Report.AppStorageUnit);
                    if (System.String.Compare(s, "", StringComparison.Ordinal) != 0)
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(32), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        // The business code is fetched again rather than taken from s, and printed
                        // with LongTextPrint up to the right margin so long codes wrap. No NewRow
                        // follows inside the if; the custom spacing row after it ends the line.
                        Context.Report.LongTextPrint(CompDataUnit.TCompData.GetBusinessCode(Context.Report.AppStorageUnit), 85.0, Context.Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TRowSpacing.rsNormal, 0);
                    }
                    Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23);
                }
                // The bookkeeping block reads labels 33 to 36, so at least 37 lines are needed.
                if (Context.StringList.Count > 36)
                {
                    // The three values are read from models at BasicAddress plus a fixed suffix.
                    // The direct casts require each address to resolve to a string model before
                    // .Value is read.
                    BookkeepingAgency = ((MvModelUnit.TStrMd)Context.Report.MM.GetModelWithAddress($"{BasicAddress}/" + "bookkeeping-agency-edit")).Value;
                    Consultant = ((MvModelUnit.TStrMd)Context.Report.MM.GetModelWithAddress($"{BasicAddress}/" + "consult-edit")).Value;
                    Telephone = ((MvModelUnit.TStrMd)Context.Report.MM.GetModelWithAddress($"{BasicAddress}/" + "Telephone-edit")).Value;
                    // The "establishlist-endless" grid is taken with an as cast, so GridModel is
                    // null when that address does not give a grid. Every use below checks for null
                    // first.
                    GridModel = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, Context.Report.AppStorageUnit, "/root/years[1]/").GetModelWithAddress("establishlist-endless") as MvModelUnit.TGridMd;
                    // The headline prints only if at least one of the three texts is non-empty or
                    // the grid has a checked row. Otherwise the whole section, including its
                    // closing spacing, is left out.
                    if ((System.String.Compare(BookkeepingAgency, "", StringComparison.Ordinal) != 0) || (System.String.Compare(Consultant, "", StringComparison.Ordinal) != 0) || (System.String.Compare(Telephone, "", StringComparison.Ordinal) != 0) || ((GridModel != null) && AnyRowChecked(GridModel)))
                    {
                        Context.Report.TextPrint(Context.StringList.get_Strings(33), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeadline), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        if (System.String.Compare(BookkeepingAgency, "", StringComparison.Ordinal) != 0)
                        {
                            Context.Report.TextPrint(Context.StringList.get_Strings(33), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            Context.Report.TextPrint(BookkeepingAgency, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        }
                        if (System.String.Compare(Consultant, "", StringComparison.Ordinal) != 0)
                        {
                            Context.Report.TextPrint(Context.StringList.get_Strings(34), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            Context.Report.TextPrint(Consultant, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        }
                        if (System.String.Compare(Telephone, "", StringComparison.Ordinal) != 0)
                        {
                            Context.Report.TextPrint(Context.StringList.get_Strings(35), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            Context.Report.TextPrint(Telephone, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                            Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6);
                        }
                        // Lists the label text of every checked row under label 36. The same
                        // AnyRowChecked test as above keeps the label from printing over an empty
                        // list.
                        if ((GridModel != null) && AnyRowChecked(GridModel))
                        {
                            Context.Report.TextPrint(Context.StringList.get_Strings(36), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            // The rows are read from two columns of the grid by address:
                            // "labeltext" for the text and "chkbox" for the flag. Both are cast
                            // straight to TColMd.
                            Col1Md = (MvModelUnit.TColMd)GridModel.GetModelWithAddress("labeltext");
                            Col2Md = (MvModelUnit.TColMd)GridModel.GetModelWithAddress("chkbox");
                            int k1 = 0;
                            // Unlike the one-based TMvUtil grid helpers used elsewhere,
                            // TColMd.get_Value is indexed from 0 here. So a grid with 3 rows gives
                            // j = 3 after the bump, and rows 0, 1 and 2 are visited. HeadlineRow
                            // is used only as this loop's counter.
                            j = GridModel.RowCount() - 1;
                            HeadlineRow = k1;
                            if (j >= HeadlineRow)
                            {
                                j++;
                                do
                                {
                                    if (((MvModelUnit.TBoolMd)Col2Md.get_Value(HeadlineRow)).Value)
                                    {
                                        Context.Report.TextPrint(((MvModelUnit.TStrMd)Col1Md.get_Value(HeadlineRow)).Value, 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                                    }
                                    HeadlineRow++;
                                }
                                while (HeadlineRow != j);
                            }
                        }
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23);
                    }
                }
                // This block depends only on a stored import file name, not on the label count,
                // even though it reads labels 42 to 45.
                if (System.String.Compare(CompDataUnit.TCompData.GetFileImport_FileName(Context.Report.AppStorageUnit), "", StringComparison.Ordinal) != 0)
                {
                    Context.Report.TextPrint(Context.StringList.get_Strings(42), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeadline), ReportTypesUnit.TTabAlignment.taLeft);
                    Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    // Each of the three values (import date, application name, file name) is
                    // wrapped between x = 85 and 150. The label is printed only beside the first
                    // wrapped line, and each line gets its own row.
                    s = Borland.Vcl.Units.SysUtils.DateToStr(CompDataUnit.TCompData.GetFileImport_DateOfFileImport(Context.Report.AppStorageUnit));
                    Col1StringList = Context.Report.LongTextSplit(s, 85.0, 150.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                    i = 0;
                    for (; Col1StringList.Count > i; i++)
                    {
                        if (i == 0) Context.Report.TextPrint(Context.StringList.get_Strings(43), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint((Col1StringList.get_Items(i)).JustGetText(), 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetFileImport_ApplicationName(Context.Report.AppStorageUnit);
                    Col1StringList = Context.Report.LongTextSplit(s, 85.0, 150.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                    i = 0;
                    for (; Col1StringList.Count > i; i++)
                    {
                        if (i == 0) Context.Report.TextPrint(Context.StringList.get_Strings(44), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint((Col1StringList.get_Items(i)).JustGetText(), 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    s = CompDataUnit.TCompData.GetFileImport_FileName(Context.Report.AppStorageUnit);
                    Col1StringList = Context.Report.LongTextSplit(s, 85.0, 150.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                    i = 0;
                    for (; Col1StringList.Count > i; i++)
                    {
                        if (i == 0) Context.Report.TextPrint(Context.StringList.get_Strings(45), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.TextPrint((Col1StringList.get_Items(i)).JustGetText(), 85.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
                    // Only the list from the last split is freed here; the earlier lists held in
                    // Col1StringList were replaced by reassignment.
                    Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23);
                    FreeLines(Col1StringList);
                }
            }
            finally
            {
                // The finally block frees the label list and both formatters whether printing
                // finishes or throws.
                Context.StringList.Free();
                Context.FD_0Dec.Free();
                Context.FD_2Dec.Free();
            }
            // The attachment list prints after the finally block, so it is reached only when the
            // body printed without an exception.
            Context.Report.PrintAttachmentList(MvFormItemMd);
        }

        /// <summary>
        /// The instance override forwards to the static implementation with the class reference
        /// singleton, so all printing logic lives in static methods that take their state as
        /// parameters.
        /// </summary>
        public override void PrintBodyContent(String BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report) => 
            PrintBodyContentToReport(TPrintFundamentalData.TClassRef.Instance, BasicAddress, MvFormItemMd, Report);

        /// <summary>
        /// Returns true as soon as a row's "chkbox" flag is true. If no row is checked, it ends
        /// with the last row's false. An empty grid skips the loop and returns the initial false.
        /// </summary>
        private static bool AnyRowChecked(MvModelUnit.TGridMd GridModel)
        {
            bool CheckedValue;
            bool ValidEstablish = false;
            int i;
            int j;
            CheckedValue = true;
            MvModelUnit.TColMd ChkBoxCol = (MvModelUnit.TColMd)GridModel.GetModelWithAddress("chkbox");
            int k1 = 0;
            // Rows are indexed from 0 to RowCount - 1, as with get_Value in the main method. The
            // bumped end value makes the do-while stop after the last row.
            i = GridModel.RowCount() - 1;
            j = k1;
            if (i >= j)
            {
                i++;
                do
                {
                    ValidEstablish = ((MvModelUnit.TBoolMd)ChkBoxCol.get_Value(j)).Value;
                    if (ValidEstablish == CheckedValue)
                    {
                        // Leaving the loop keeps ValidEstablish at true; without the break, a
                        // later unchecked row would overwrite it with false.
                        break;
                    }
                    j++;
                }
                while (j != i);
            }
            return ValidEstablish;
        }

        /// <summary>
        /// Frees a wrapped-line list. The null-conditional call lets callers pass lists that were
        /// never assigned because their section was skipped.
        /// </summary>
        private static void FreeLines(MemoTextSplitUnit.TMemoLines StringList)
        {
            StringList?.Free();
        }

        /// <summary>
        /// Prints line Row of one wrapped column at XPos. Table printers call it for every column
        /// on every line of a multi-line cell, so columns of different heights stay aligned.
        /// </summary>
        private static void PrintColumnLine([System.Runtime.InteropServices.In] ref TPrintContext Context, MemoTextSplitUnit.TMemoLines ColStringList, int Row, double XPos, String Font, ReportTypesUnit.TTabAlignment TabAlignment)
        {
            // When the list is null, the null-conditional comparison is false. That case, and a
            // list shorter than Row + 1, both print a single space, so every column gets an entry
            // on every table line.
            if (ColStringList?.Count > Row) Context.Report.TextPrint(ColStringList.get_Items(Row).JustGetText(), XPos, Font, TabAlignment);
            else Context.Report.TextPrint(" ", XPos, Font, TabAlignment);
        }

        //AuthorizedsignatoryReport
        private static void PrintAuthorizedSignatories([System.Runtime.InteropServices.In] ref TPrintContext Context)
        {
            // Prints the authorized signatories grid as a four-column framed table (name,
            // function, start date, end date), with one table line per wrapped line of the name or
            // function.
            int i;
            MemoTextSplitUnit.TMemoLines Col1StringList = default;
            MemoTextSplitUnit.TMemoLines Col2StringList = default;

            // The grid is looked up with an as cast, so a missing or non-grid model gives null.
            // The test below then skips the table entirely.
            MvModelUnit.TGridMd t = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, Context.Report.AppStorageUnit, "/root/years[1]/").GetModelWithAddress("authorizedsignatory") as MvModelUnit.TGridMd;
            CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = default;
            if ((t != null) && (t.RowCount() > 0))
            {
                // The table is printed inside a NoPgBreakBegin/NoPgBreakEnd pair. The End call
                // sits after the if block, so it runs even when the table was skipped.
                Context.Report.NoPgBreakBegin();
                // Column sizes for the row frame: three fixed values and a last one taken from
                // GlueToRightMargin. Afterwards text positions are read back from each cell's
                // EndPosition.
                int[] XPos = new int[4] { 60, 20, 20, Context.Report.GlueToRightMargin()};
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableWidth(ref RowFrame, XPos);
                Context.Report.TextPrint(Context.StringList.get_Strings(17), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                // The column headers here are fixed literals rather than entries from the label
                // file. Each header starts 2 units right of the previous cell's end position.
                Context.Report.TextPrint("Navn", 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.TextPrint("Funktion", RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.TextPrint("Startdato", RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.TextPrint("Slutdato", RowFrame.get_Cells(2).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                // The border style is set before each NewRow that receives RowFrame: top for the
                // header row and the first line of each record, middle for the lines after it,
                // bottom to close the table.
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                // One-based inclusive loop over grid rows 1 to RowCount, using the same
                // bump-and-compare pattern as the other loops.
                int k1 = 1;
                int k2 = t.RowCount();
                i = k1;
                if (k2 >= i)
                {
                    k2++;
                    do
                    {
                        // The first row with an empty name ends the table. Later rows are not
                        // printed even if they contain data.
                        if (System.String.Compare(MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "name", i), "", StringComparison.Ordinal) == 0)
                        {
                            break;
                        }
                        // The name is wrapped to fit inside cell 0, from x = 2 to 2 units before
                        // its end. The function is wrapped between cell 0's end + 2 and cell 1's
                        // end - 2. For example, if cell 0 ended at 60, the function would start at
                        // 62.
                        Col1StringList = Context.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "name", i), 2.0, RowFrame.get_Cells(0).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                        Col2StringList = Context.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "function", i), RowFrame.get_Cells(0).EndPosition + 2, RowFrame.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                        int j = 0;
                        PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                        // Runs as many lines as the taller of the two wrapped cells.
                        // PrintColumnLine fills the shorter column with spaces.
                        for (; (Col1StringList.Count > j) || (Col2StringList.Count > j); j++)
                        {
                            PrintColumnLine(ref Context, Col1StringList, j, 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            PrintColumnLine(ref Context, Col2StringList, j, RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            // The start and end dates do not wrap, so they print only on the
                            // record's first line.
                            if (j == 0)
                            {
                                Context.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.TDateStyle.dsShortDate, t, "startdate", i), RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                Context.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.TDateStyle.dsShortDate, t, "enddate", i), RowFrame.get_Cells(2).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            }
                            Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                            // After the first line of a record, the following lines use the middle
                            // border, so only record boundaries get a top rule.
                            PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsMiddle, false);
                        }
                        i++;
                    }
                    while (i != k2);
                }
                // The final NewRow with the bottom border closes the frame below the last record.
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsBottom, false);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
            }
            // Only the lists from the last printed record reach these calls; each earlier record's
            // lists were replaced by reassignment.
            FreeLines(Col1StringList);
            FreeLines(Col2StringList);
            Context.Report.NoPgBreakEnd();
        }

        //Part InvestmentsReportPart
        private static void PrintInvestments([System.Runtime.InteropServices.In] ref TPrintContext Context)
        {
            // Prints the investments grid as a five-column table: type, number of shares, number
            // of votes, nominal value and nominal capital. A bold total row follows the records.
            int i = 0;
            MvModelUnit.TGridMd GridModel;

            CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = default;
            MemoTextSplitUnit.TMemoLines Col1StringList = default;
            MemoTextSplitUnit.TMemoLines Col2StringList = default;
            MemoTextSplitUnit.TMemoLines Col3StringList = default;
            MemoTextSplitUnit.TMemoLines Col4StringList = default;
            MemoTextSplitUnit.TMemoLines Col5StringList = default;
            String TypeSpec;
            double dd;
            GridModel = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, Context.Report.AppStorageUnit, "/root/years[1]/").GetModelWithAddress("investments") as MvModelUnit.TGridMd;
            if ((GridModel != null) && (GridModel.RowCount() > 0))
            {
                Context.Report.NoPgBreakBegin();
                // The section title is printed only if label 61 exists. The column headers below
                // read labels 62 to 66 without a count check.
                if (Context.StringList.Count > 61) Context.Report.TextPrint(Context.StringList.get_Strings(61), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                // Four fixed widths plus the remainder up to the right margin. Text columns start
                // at the previous cell end + 2; number columns are right-aligned at their own cell
                // end - 2.
                int[] Colw = new int[5] { 30, 30, 30, 30, Context.Report.GlueToRightMargin()};
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableWidth(ref RowFrame, Colw);
                // Each header label is wrapped to its own cell. The loop below prints them line by
                // line until the tallest header is exhausted.
                Col1StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(62), 2.0, RowFrame.get_Cells(0).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                Col2StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(63), RowFrame.get_Cells(0).EndPosition + 2, RowFrame.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                Col3StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(64), RowFrame.get_Cells(1).EndPosition + 2, RowFrame.get_Cells(2).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                Col4StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(65), RowFrame.get_Cells(2).EndPosition + 2, RowFrame.get_Cells(3).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                Col5StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(66), RowFrame.get_Cells(3).EndPosition + 2, RowFrame.get_Cells(4).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                int k3 = 0;
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                for (; (Col1StringList.Count > k3) || (Col2StringList.Count > k3) || (Col3StringList.Count > k3) || (Col4StringList.Count > k3) || (Col5StringList.Count > k3); k3++)
                {
                    PrintColumnLine(ref Context, Col1StringList, k3, 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintColumnLine(ref Context, Col2StringList, k3, RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintColumnLine(ref Context, Col3StringList, k3, RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintColumnLine(ref Context, Col4StringList, k3, RowFrame.get_Cells(2).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintColumnLine(ref Context, Col5StringList, k3, RowFrame.get_Cells(3).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                    PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsMiddle, false);
                }
                // Shares and votes are summed as int. Nominal capital is summed as double with an
                // overflow check. Nominal value is printed per row but not totalled.
                int TotalShareAmount = 0;
                int TotalNoOfVotes = 0;
                double TotalNominalCapital = 0.0;
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                int k1 = 1;
                int k2 = GridModel.RowCount();
                i = k1;
                if (k2 >= i)
                {
                    k2++;
                    do
                    {
                        // Rows with an empty investment type are skipped completely. They print no
                        // line and add nothing to the totals.
                        TypeSpec = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridModel, "investmenttype", i);
                        if (System.String.Compare(TypeSpec, "", StringComparison.Ordinal) != 0)
                        {
                            Col1StringList = Context.Report.LongTextSplit(TypeSpec, 2.0, RowFrame.get_Cells(0).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                            k3 = 0;
                            PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                            for (; Col1StringList.Count > k3; k3++)
                            {
                                // This check is always true inside a loop bounded by
                                // Col1StringList.Count. Only the type column wraps here.
                                if (k3 < Col1StringList.Count) 
                                {
                                    Context.Report.TextPrint(Col1StringList.get_Items(k3).JustGetText(), 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                }
                                if (k3 == 0)
                                {
                                    // The numeric cells print only on the record's first line, and
                                    // each value is read again to add it to its total. For
                                    // example, two rows with 100 and 50 shares give a total of
                                    // 150.
                                    Context.Report.NumberPrint(MvUtilsUnit.TMvUtil.GetGridCellIntValue(GridModel, "number-of-share", i), RowFrame.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight, Context.FD_0Dec);
                                    TotalShareAmount += MvUtilsUnit.TMvUtil.GetGridCellIntValue(GridModel, "number-of-share", i);
                                    Context.Report.NumberPrint(MvUtilsUnit.TMvUtil.GetGridCellIntValue(GridModel, "number-of-votes", i), RowFrame.get_Cells(2).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight, Context.FD_0Dec);
                                    TotalNoOfVotes += MvUtilsUnit.TMvUtil.GetGridCellIntValue(GridModel, "number-of-votes", i);
                                    Context.Report.NumberPrint(MvUtilsUnit.TMvUtil.GetGridCellFloatValue(GridModel, "nominal-value", i), RowFrame.get_Cells(3).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight, Context.FD_2Dec);
                                    Context.Report.NumberPrint(MvUtilsUnit.TMvUtil.GetGridCellFloatValue(GridModel, "nominal-capital", i), RowFrame.get_Cells(4).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight, Context.FD_2Dec);
                                    // Adds the row's nominal capital to the running total. An
                                    // infinite or NaN result fails the range test and throws
                                    // OverflowException, so the total never prints as infinity.
                                    TotalNominalCapital = (dd = TotalNominalCapital + (double)(MvUtilsUnit.TMvUtil.GetGridCellFloatValue(GridModel, "nominal-capital", i))) >= double.MinValue && dd <= double.MaxValue ? dd : throw new OverflowException();
                                }
                                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsMiddle, false);
                            }
                        }
                        i++;
                    }
                    while (i != k2);
                }
                // The total row reuses the record column positions. A single space stands in the
                // nominal value column, which has no total.
                Context.Report.TextPrint("I alt:", 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.NumberPrint(TotalShareAmount, RowFrame.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taRight, Context.FD_0Dec);
                Context.Report.NumberPrint(TotalNoOfVotes, RowFrame.get_Cells(2).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taRight, Context.FD_0Dec);
                Context.Report.TextPrint(" ", RowFrame.get_Cells(3).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.NumberPrint(TotalNominalCapital, RowFrame.get_Cells(4).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taRight, Context.FD_2Dec);
                // The totals row is drawn with a top border, then an extra row with the bottom
                // border closes the table.
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsBottom, false);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                Context.Report.NoPgBreakEnd();
            }
            FreeLines(Col1StringList);
            FreeLines(Col2StringList);
            FreeLines(Col3StringList);
            FreeLines(Col4StringList);
            FreeLines(Col5StringList);
        }

        //Part StockReportPart
        private static void PrintShareholders([System.Runtime.InteropServices.In] ref TPrintContext Context)
        {
            int i;
            // Prints the shareholders grid as a seven-column table: name, ssn, share type, share
            // amount, votes, start date and end date. A total row for shares and votes follows the
            // records.
            MvModelUnit.TGridMd t = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, Context.Report.AppStorageUnit, "/root/years[1]/").GetModelWithAddress("stock-and-shareholders") as MvModelUnit.TGridMd;
            int TotalShares;
            int TotalVotes;
            MemoTextSplitUnit.TMemoLines Col1StringList = default;
            MemoTextSplitUnit.TMemoLines Col2StringList = default;
            MemoTextSplitUnit.TMemoLines Col3StringList = default;
            MemoTextSplitUnit.TMemoLines Col4StringList = default;
            MemoTextSplitUnit.TMemoLines Col5StringList = default;
            MemoTextSplitUnit.TMemoLines Col6StringList = default;
            MemoTextSplitUnit.TMemoLines Col7StringList = default;
            CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = default;
            if ((t != null) && (t.RowCount() > 0))
            {
                Context.Report.NoPgBreakBegin();
                // Only the section title checks the label count. The seven header labels below are
                // read without a check.
                if (Context.StringList.Count > 37) Context.Report.TextPrint(Context.StringList.get_Strings(37), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                int[] Colw = new int[7] { 30, 25, 20, 20, 25, 20, Context.Report.GlueToRightMargin()};
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableWidth(ref RowFrame, Colw);
                Col1StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(27), 2.0, RowFrame.get_Cells(0).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                Col2StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(28), RowFrame.get_Cells(0).EndPosition + 2, RowFrame.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                Col3StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(29), RowFrame.get_Cells(1).EndPosition + 2, RowFrame.get_Cells(2).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                Col4StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(23), RowFrame.get_Cells(2).EndPosition + 2, RowFrame.get_Cells(3).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                Col5StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(24), RowFrame.get_Cells(3).EndPosition + 2, RowFrame.get_Cells(4).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                Col6StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(25), RowFrame.get_Cells(4).EndPosition + 2, RowFrame.get_Cells(5).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                Col7StringList = Context.Report.LongTextSplit(Context.StringList.get_Strings(26), RowFrame.get_Cells(5).EndPosition + 2, RowFrame.get_Cells(6).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                i = 0;
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                for (; (Col1StringList.Count > i) || (Col2StringList.Count > i) || (Col3StringList.Count > i) || (Col4StringList.Count > i) || (Col5StringList.Count > i) || (Col6StringList.Count > i) || (Col7StringList.Count > i); i++)
                {
                    PrintColumnLine(ref Context, Col1StringList, i, 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintColumnLine(ref Context, Col2StringList, i, RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintColumnLine(ref Context, Col3StringList, i, RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintColumnLine(ref Context, Col4StringList, i, RowFrame.get_Cells(2).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintColumnLine(ref Context, Col5StringList, i, RowFrame.get_Cells(3).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintColumnLine(ref Context, Col6StringList, i, RowFrame.get_Cells(4).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    PrintColumnLine(ref Context, Col7StringList, i, RowFrame.get_Cells(5).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                    PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsMiddle, false);
                }
                TotalShares = 0;
                TotalVotes = 0;
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                int k1 = 1;
                int k2 = t.RowCount();
                i = k1;
                if (k2 >= i)
                {
                    k2++;

                    do
                    {
                        // Name, ssn and type are trimmed, so values made only of spaces count as
                        // empty in the test below and print without surrounding blanks.
                        String Name = Borland.Vcl.Units.SysUtils.Trim(MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "namefirmname", i));
                        String Ssn = Borland.Vcl.Units.SysUtils.Trim(MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "ssn", i));
                        String Type = Borland.Vcl.Units.SysUtils.Trim(MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "share-type", i));

                        // A row prints if it has a name or an ssn. Rows with neither are skipped
                        // and add nothing to the totals.
                        if ((System.String.Compare(Name, "", StringComparison.Ordinal) != 0) || (System.String.Compare(Ssn, "", StringComparison.Ordinal) != 0))
                        {
                            Col1StringList = Context.Report.LongTextSplit(Name, 2.0, RowFrame.get_Cells(0).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                            Col2StringList = Context.Report.LongTextSplit(Ssn, RowFrame.get_Cells(0).EndPosition + 2, RowFrame.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                            Col3StringList = Context.Report.LongTextSplit(Type, RowFrame.get_Cells(1).EndPosition + 2, RowFrame.get_Cells(2).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                            int k3 = 0;
                            PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                            for (; (Col1StringList.Count > k3) || (Col2StringList.Count > k3) || (Col3StringList.Count > k3); k3++)
                            {
                                // Only the name, ssn and type columns wrap; each is printed only
                                // while it still has lines. Unlike PrintColumnLine, nothing is
                                // printed for an exhausted column.
                                if (k3 < Col1StringList.Count) Context.Report.TextPrint(Col1StringList.get_Items(k3).JustGetText(), 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                if (k3 < Col2StringList.Count)
                                {
                                    Context.Report.TextPrint(Col2StringList.get_Items(k3).JustGetText(), RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                }
                                if (k3 < Col3StringList.Count)
                                {
                                    Context.Report.TextPrint(Col3StringList.get_Items(k3).JustGetText(), RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                }
                                if (k3 == 0)
                                {
                                    // Shares and votes are right-aligned at cell 3 and cell 4 end
                                    // - 2. The dates then start at cell 4 and cell 5 end + 2,
                                    // which puts them in columns 5 and 6.
                                    Context.Report.NumberPrint(MvUtilsUnit.TMvUtil.GetGridCellIntValue(t, "share-amount", i), RowFrame.get_Cells(3).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight, Context.FD_0Dec);
                                    TotalShares += MvUtilsUnit.TMvUtil.GetGridCellIntValue(t, "share-amount", i);
                                    Context.Report.NumberPrint(MvUtilsUnit.TMvUtil.GetGridCellIntValue(t, "share-votes", i), RowFrame.get_Cells(4).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight, Context.FD_0Dec);
                                    TotalVotes += MvUtilsUnit.TMvUtil.GetGridCellIntValue(t, "share-votes", i);
                                    Context.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.TDateStyle.dsShortDate, t, "startdate", i), RowFrame.get_Cells(4).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                    Context.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.TDateStyle.dsShortDate, t, "enddate", i), RowFrame.get_Cells(5).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                }
                                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsMiddle, false);
                            }
                        }

                        i++;
                    }
                    while (i != k2);
                }
                // In the total row, spaces stand in the ssn and type columns and the two sums sit
                // under the shares and votes columns. No date cells are printed.
                Context.Report.TextPrint("I alt:", 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.TextPrint(" ", RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.TextPrint(" ", RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.NumberPrint(TotalShares, RowFrame.get_Cells(3).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taRight, Context.FD_0Dec);
                Context.Report.NumberPrint(TotalVotes, RowFrame.get_Cells(4).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taRight, Context.FD_0Dec);
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsBottom, false);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                Context.Report.NoPgBreakEnd();
            }

            FreeLines(Col1StringList);
            FreeLines(Col2StringList);
            FreeLines(Col3StringList);
            FreeLines(Col4StringList);
            FreeLines(Col5StringList);
            FreeLines(Col6StringList);
            FreeLines(Col7StringList);
        }

        //Part RealOwnersReport
        private static void PrintRealOwners([System.Runtime.InteropServices.In] ref TPrintContext Context)
        {
            // Prints the real owners grid two rows at a time, as a three-column block per pair:
            // label, first owner, second owner.
            MvModelUnit.TGridMd t = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, Context.Report.AppStorageUnit, "/root/years[1]/").GetModelWithAddress("realowners") as MvModelUnit.TGridMd;
            int i;
            bool FirstPage;
            CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = default;
            if ((t != null) && (t.RowCount() > 0))
            {
                // Two fixed widths of 70 plus the rest of the line. PrintRealOwnerPair reads the
                // cell ends from its own copy of this frame.
                int[] Colw = new int[3] { 70, 70, Context.Report.GlueToRightMargin()};
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableWidth(ref RowFrame, Colw);
                FirstPage = true;
                // If row 1 has no name, nothing is printed, even if later rows have names.
                if (System.String.Compare(MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "name", 1), "", StringComparison.Ordinal) != 0)
                {
                    i = 1;
                    // Steps through named rows in pairs. With names A, B, "", C, D in rows 1 to 5,
                    // the pair (1, 2) prints, i becomes 3, the empty row moves i to 4, the pair
                    // (4, 5) prints and i becomes 6, ending the loop.
                    while (i <= t.RowCount())
                        if (System.String.Compare(MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "name", i), "", StringComparison.Ordinal) != 0)
                        {
                            // Each pair is bracketed by its own NoPgBreakBegin/NoPgBreakEnd, so
                            // the page-break handling applies per pair rather than to the whole
                            // section.
                            Context.Report.NoPgBreakBegin();
                            PrintRealOwnerPair(ref Context, FirstPage, t, RowFrame, i);
                            Context.Report.NoPgBreakEnd();
                            // Only the first pair receives true, so the section title prints once
                            // above the first pair.
                            FirstPage = false;
                            i = i + 2;
                        }
                        else
                            i = i + 1;
                }
            }
        }

        private static void PrintRealOwnerPair([System.Runtime.InteropServices.In] ref TPrintContext Context, bool First, MvModelUnit.TGridMd GridModel, CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame, int GridRowIdx)
        {
            // Builds the pair state from the arguments. The RowFrame stored here is the one the
            // border calls below change through Pair.
            TOwnerPairContext Pair = default;
            Pair.GridRowIdx = GridRowIdx;
            Pair.RowFrame = RowFrame;
            Pair.GridModel = GridModel;

            if (First)
            {
                // The section title is guarded by the label count, but the row labels below read
                // indexes 39 and 48 to 60 without a check.
                if (Context.StringList.Count > 52) Context.Report.TextPrint(Context.StringList.get_Strings(52), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
            }
            // The text rows wrap their values. The date and yes/no rows further down print single
            // lines. Every call recomputes whether the right-hand owner row is empty.
            PrintTextRow(ref Context, ref Pair, Context.StringList.get_Strings(39), "name");
            PrintTextRow(ref Context, ref Pair, Context.StringList.get_Strings(55), "ssn");
            PrintTextRow(ref Context, ref Pair, Context.StringList.get_Strings(56), "adr");
            // Labels 57 and 58 are joined with a space to head the line that shows the "pnr" and
            // "city" values joined the same way.
            PrintCombinedTextRow(ref Context, ref Pair, Context.StringList.get_Strings(57) + " " + Context.StringList.get_Strings(58), "pnr", "city");
            PrintTextRow(ref Context, ref Pair, Context.StringList.get_Strings(59), "country");

            PrintTextRow(ref Context, ref Pair, Context.StringList.get_Strings(48), "ownership");
            PrintTextRow(ref Context, ref Pair, Context.StringList.get_Strings(49), "votingrights");
            PrintDateRow(ref Context, ref Pair, Context.StringList.get_Strings(53), "startdate");
            PrintDateRow(ref Context, ref Pair, Context.StringList.get_Strings(54), "enddate");
            // The "pep" flag is printed through PrintYesNoRow, which turns the stored boolean into
            // literal text.
            PrintYesNoRow(ref Context, ref Pair, Context.StringList.get_Strings(60), "pep");

            // Closes the pair's block with a bottom border, passing ClearLastColumn as left by the
            // last row printer.
            PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref Pair.RowFrame, FrameTypesUnit.TBorderSet.bsBottom, Pair.ClearLastColumn);
            Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, Pair.RowFrame);
        }

        private static bool IsGridRowEmpty([System.Runtime.InteropServices.In] ref TOwnerPairContext Pair, int GridRowIdx)
        {
            String s;
            // Joins the text of name, adr, pnr, country, ownership, votingrights and both dates,
            // then tests whether anything besides whitespace remains. The ssn, city and pep fields
            // are not part of the test, so a row with only those set counts as empty.
            s = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, "name", GridRowIdx);
            s += MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, "adr", GridRowIdx);
            s += MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, "pnr", GridRowIdx);
            s += MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, "country", GridRowIdx);
            s += MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, "ownership", GridRowIdx);
            s += MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, "votingrights", GridRowIdx);
            s += MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.TDateStyle.dsShortDate, Pair.GridModel, "startdate", GridRowIdx);
            s += MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.TDateStyle.dsShortDate, Pair.GridModel, "enddate", GridRowIdx);

            return System.String.Compare(Borland.Vcl.Units.SysUtils.Trim(s), "", StringComparison.Ordinal) == 0;
        }

        private static void PrintColumnRows([System.Runtime.InteropServices.In] ref TPrintContext Context, [System.Runtime.InteropServices.In] ref TOwnerPairContext Pair)
        {
            // Prints the three wrapped lists of one label/value line in parallel. The cursor
            // restarts at 0 so each field starts with its first line.
            Pair.HeadlineRow = 0;
            // The top border call receives the flag for whether the right-hand row is empty.
            Pair.ClearLastColumn = IsGridRowEmpty(ref Pair, Pair.GridRowIdx + 1);
            PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref Pair.RowFrame, FrameTypesUnit.TBorderSet.bsTop, Pair.ClearLastColumn);
            // Unlike the other tables, these lists are null-checked before Count is read. This
            // matters in PrintCombinedTextRow, which may leave Col3StringList unassigned.
            while (((Pair.Col1StringList != null) && (Pair.Col1StringList.Count > Pair.HeadlineRow)) || ((Pair.Col2StringList != null) && (Pair.Col2StringList.Count > Pair.HeadlineRow)) || ((Pair.Col3StringList != null) && (Pair.Col3StringList.Count > Pair.HeadlineRow)))
            {
                PrintColumnLine(ref Context, Pair.Col1StringList, Pair.HeadlineRow, 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                PrintColumnLine(ref Context, Pair.Col2StringList, Pair.HeadlineRow, Pair.RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                PrintColumnLine(ref Context, Pair.Col3StringList, Pair.HeadlineRow, Pair.RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, Pair.RowFrame);
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref Pair.RowFrame, FrameTypesUnit.TBorderSet.bsMiddle, Pair.ClearLastColumn);
                Pair.HeadlineRow++;
            }
        }

        private static void PrintTextRow([System.Runtime.InteropServices.In] ref TPrintContext Context, [System.Runtime.InteropServices.In] ref TOwnerPairContext Pair, String Header, String Column)
        {
            // The label is wrapped in cell 0, and the first owner's value is wrapped between cell
            // 0's end + 2 and cell 1's end - 2.
            Pair.Col1StringList = Context.Report.LongTextSplit(Header, 2.0, Pair.RowFrame.get_Cells(0).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
            Pair.Col2StringList = Context.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, Column, Pair.GridRowIdx), Pair.RowFrame.get_Cells(0).EndPosition + 2, Pair.RowFrame.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
            Pair.ClearLastColumn = IsGridRowEmpty(ref Pair, Pair.GridRowIdx + 1);
            // When the right-hand row is empty, an empty string is split for column 3 instead of
            // the next row's value, so blank output goes there rather than stale text.
            if (Pair.ClearLastColumn) Pair.Col3StringList = Context.Report.LongTextSplit("", Pair.RowFrame.get_Cells(1).EndPosition + 2, Pair.RowFrame.get_Cells(2).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
            else Pair.Col3StringList = Context.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, Column, Pair.GridRowIdx + 1), Pair.RowFrame.get_Cells(1).EndPosition + 2, Pair.RowFrame.get_Cells(2).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
            PrintColumnRows(ref Context, ref Pair);
        }

        private static void PrintCombinedTextRow([System.Runtime.InteropServices.In] ref TPrintContext Context, [System.Runtime.InteropServices.In] ref TOwnerPairContext Pair, String Header, String Column1, String Column2)
        {
            Pair.Col1StringList = Context.Report.LongTextSplit(Header, 2.0, Pair.RowFrame.get_Cells(0).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
            // The two column values of the first owner are joined with a space before wrapping,
            // for example "pnr" 8000 and "city" Aarhus give "8000 Aarhus".
            Pair.Col2StringList = Context.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, Column1, Pair.GridRowIdx) + " " + MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, Column2, Pair.GridRowIdx), Pair.RowFrame.get_Cells(0).EndPosition + 2, Pair.RowFrame.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
            Pair.ClearLastColumn = IsGridRowEmpty(ref Pair, Pair.GridRowIdx + 1);
            // The right-hand list is only replaced when the next row has data; otherwise
            // Col3StringList keeps whatever the previous row printer assigned.
            if (!Pair.ClearLastColumn) Pair.Col3StringList = Context.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, Column1, Pair.GridRowIdx + 1) + " " + MvUtilsUnit.TMvUtil.GetGridCellStrValue(Pair.GridModel, Column2, Pair.GridRowIdx + 1), Pair.RowFrame.get_Cells(1).EndPosition + 2, Pair.RowFrame.get_Cells(2).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
            PrintColumnRows(ref Context, ref Pair);
        }

        private static void PrintDateRow([System.Runtime.InteropServices.In] ref TPrintContext Context, [System.Runtime.InteropServices.In] ref TOwnerPairContext Pair, String Header, String Column)
        {
            // Dates print on one line without wrapping: label in bold at x = 2, the first owner's
            // date after cell 0 and the second owner's after cell 1, unless that row is empty.
            Pair.ClearLastColumn = IsGridRowEmpty(ref Pair, Pair.GridRowIdx + 1);
            PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref Pair.RowFrame, FrameTypesUnit.TBorderSet.bsTop, Pair.ClearLastColumn);
            Context.Report.TextPrint(Header, 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
            Context.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.TDateStyle.dsShortDate, Pair.GridModel, Column, Pair.GridRowIdx), Pair.RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
            if (!Pair.ClearLastColumn) Context.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.TDateStyle.dsShortDate, Pair.GridModel, Column, Pair.GridRowIdx + 1), Pair.RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
            Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, Pair.RowFrame);
        }

        private static void PrintYesNoRow([System.Runtime.InteropServices.In] ref TPrintContext Context, [System.Runtime.InteropServices.In] ref TOwnerPairContext Pair, String Header, String Column)
        {
            Pair.ClearLastColumn = IsGridRowEmpty(ref Pair, Pair.GridRowIdx + 1);
            PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref Pair.RowFrame, FrameTypesUnit.TBorderSet.bsTop, Pair.ClearLastColumn);
            Context.Report.TextPrint(Header, 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
            // The stored boolean is printed as one of two literal words per owner, chosen by true
            // or false. The second owner's word is left out when that row is empty.
            bool PEP = MvUtilsUnit.TMvUtil.GetGridCellBoolValue(Pair.GridModel, Column, Pair.GridRowIdx);
            if (PEP) Context.Report.TextPrint("Ja", Pair.RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
            else Context.Report.TextPrint("Nej", Pair.RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
            if (!Pair.ClearLastColumn)
            {
                PEP = MvUtilsUnit.TMvUtil.GetGridCellBoolValue(Pair.GridModel, Column, Pair.GridRowIdx + 1);
                if (PEP) Context.Report.TextPrint("Ja", Pair.RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                else Context.Report.TextPrint("Nej", Pair.RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
            }
            Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, Pair.RowFrame);
        }

        //Part OwnersReport
        private static void PrintOwners([System.Runtime.InteropServices.In] ref TPrintContext Context)
        {
            int i;
            // Prints the owners grid as a five-column framed table: name, ssn, function, start
            // date and end date.
            MvModelUnit.TGridMd t = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, Context.Report.AppStorageUnit, "/root/years[1]/").GetModelWithAddress("owners") as MvModelUnit.TGridMd;
            MemoTextSplitUnit.TMemoLines Col1StringList = default;
            MemoTextSplitUnit.TMemoLines Col2StringList = default;
            CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = default;

            if ((t != null) && (t.RowCount() > 0))
            {
                // The column sizes are 30, 40, 20, 20 and the rest of the line. The function
                // column lies between cell 1's end + 2 and cell 2's end - 2.
                int[] Colw = new int[5] { 30, 40, 20, 20, Context.Report.GlueToRightMargin()};
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableWidth(ref RowFrame, Colw);

                Context.Report.NoPgBreakBegin();
                if (Context.StringList.Count > 38) Context.Report.TextPrint(Context.StringList.get_Strings(38), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                Context.Report.TextPrint(Context.StringList.get_Strings(39), 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.TextPrint(Context.StringList.get_Strings(40), RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.TextPrint(Context.StringList.get_Strings(41), RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.TextPrint(Context.StringList.get_Strings(53), RowFrame.get_Cells(2).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                Context.Report.TextPrint(Context.StringList.get_Strings(54), RowFrame.get_Cells(3).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                int k1 = 1;
                int k2 = t.RowCount();
                i = k1;
                if (k2 >= i)
                {
                    k2++;
                    do
                    {
                        // As in the signatory table, the first row with an empty name ends the
                        // owners list.
                        if (System.String.Compare(MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "name", i), "", StringComparison.Ordinal) == 0)
                        {
                            break;
                        }
                        Col1StringList = Context.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "name", i), 2.0, RowFrame.get_Cells(0).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                        // Only the name and function wrap. The ssn and the two dates are printed
                        // on the record's first line.
                        Col2StringList = Context.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "function", i), RowFrame.get_Cells(1).EndPosition + 2, RowFrame.get_Cells(2).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                        int k3 = 0;
                        PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsTop, false);
                        for (; (Col1StringList.Count > k3) || (Col2StringList.Count > k3); k3++)
                        {
                            PrintColumnLine(ref Context, Col1StringList, k3, 2.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            // On the first line the ssn fills column 1. Later lines print a space
                            // there, so every column still gets an entry on each table line.
                            if (k3 == 0)
                            {
                                String ssn;
                                ssn = MvUtilsUnit.TMvUtil.GetGridCellStrValue(t, "ssn", i);
                                Context.Report.TextPrint(ssn, RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            }
                            else Context.Report.TextPrint(" ", RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            PrintColumnLine(ref Context, Col2StringList, k3, RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            if (k3 == 0)
                            {
                                Context.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.TDateStyle.dsShortDate, t, "startdate", i), RowFrame.get_Cells(2).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                                Context.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.TDateStyle.dsShortDate, t, "enddate", i), RowFrame.get_Cells(3).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                            }
                            Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                            PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsMiddle, false);
                        }
                        i++;
                    }
                    while (i != k2);
                }
                // The bottom-border row closes the table after the last printed record, or right
                // after the header when the first name is empty.
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsBottom, false);
                Context.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                Context.Report.NoPgBreakEnd();
            }
            // Frees the lists of the last printed record; earlier records' lists were replaced as
            // the loop went on.
            FreeLines(Col1StringList);
            FreeLines(Col2StringList);
        }
    }
}
