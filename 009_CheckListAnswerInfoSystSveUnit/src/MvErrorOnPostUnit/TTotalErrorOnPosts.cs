using BaseAppStorageUnit;
using MvModelUnit;

namespace MvErrorOnPostUnit
{
    /// <summary>
    /// The errors found on the posts of the audit programme, all together (the error notation summary prints them):
    /// each post's error register ("error-on-post" under the post in the audit programme of a year) is a grid with a row
    /// an error: its text, whether it is a value difference ("value-diff"), the size of the sample it was found in
    /// ("sizeofsel") and of the population ("population"), the deviation error ("deviation") and classification error
    /// ("class"), and what of each was corrected ("corr-deviation", "corr-class").
    /// AllErrorsGrid holds the current year's errors of every post, with the post ("post"), grouped by post in the order
    /// of the programme. The sums are over the current year, the _PrevYears sums over the year before; the accepted
    /// errors are the materiality form's (company description): its total result error and its classification error.
    /// </summary>
    [Borland.Delphi.TUnitName("MvErrorOnPostUnit")]
    public class TTotalErrorOnPosts : TMd
    {
        public const string cErrorOnPost = "error-on-post";
        public const string cMaterialityNumber = "materiality-number";

        internal TBaseAppStorageUnit FAppStorageUnit;
        internal TGridMd FAllErrorsGrid;

        public TFloatMd SumConfirmedDevError, SumConfirmedClassError, SumConfirmedDevError_PrevYears, SumConfirmedClassError_PrevYears;
        public TFloatMd SumCorrectedDevError, SumCorrectedClassError, SumCorrectedDevError_PrevYears, SumCorrectedClassError_PrevYears;
        public TFloatMd SumValueDifferencesDevError, SumValueDifferencesClassError, SumValueDifferencesDevError_PrevYears, SumValueDifferencesClassError_PrevYears;
        public TFloatMd SumCorrectedValueDifferencesDevError, SumCorrectedValueDifferencesClassError, SumCorrectedValueDifferencesDevError_PrevYears, SumCorrectedValueDifferencesClassError_PrevYears;
        public TFloatMd SumRemainingDevError, SumRemainingClassError, SumRemainingDevError_PrevYears, SumRemainingClassError_PrevYears;
        public TFloatMd SumEstimatedDevError;
        public TFloatMd SumDevErrorBeforeConsideringLastYear, SumClassErrorBeforeConsideringLastYear;
        public TFloatMd SumDevErrorsFromPrevYear, SumClassErrorsFromPrevYear;
        public TFloatMd SumDevError, SumClassError;
        public TFloatMd AcceptedDevError, AcceptedClassError;
        public TFloatMd MarginDevError, MarginClassError;

        /// <summary>
        /// The totals of the errors of the document's posts, worked out now; with an Owner they are kept under it.
        /// </summary>
        public TTotalErrorOnPosts(TBaseAppStorageUnit AppStorageUnit, TMd Owner) : base("total-error-on-posts")
        {
            FAppStorageUnit = AppStorageUnit;
            FAllErrorsGrid = (TGridMd)AddModel(NewErrorGrid("all-errors"), false);
            FAllErrorsGrid.AddModel(new TColMd("post", new TStrMd("", "")), false);
            if (Owner != null)
                Owner.AddModel(this, false);
            double[] Year = SumYear(1, true);
            double[] PrevYear = SumYear(2, false);
            SumConfirmedDevError = Sum("confirmed-dev", Year[0]);
            SumConfirmedClassError = Sum("confirmed-class", Year[1]);
            SumCorrectedDevError = Sum("corrected-dev", Year[2]);
            SumCorrectedClassError = Sum("corrected-class", Year[3]);
            SumValueDifferencesDevError = Sum("value-differences-dev", Year[4]);
            SumValueDifferencesClassError = Sum("value-differences-class", Year[5]);
            SumCorrectedValueDifferencesDevError = Sum("corrected-value-differences-dev", Year[6]);
            SumCorrectedValueDifferencesClassError = Sum("corrected-value-differences-class", Year[7]);
            SumConfirmedDevError_PrevYears = Sum("confirmed-dev-prev", PrevYear[0]);
            SumConfirmedClassError_PrevYears = Sum("confirmed-class-prev", PrevYear[1]);
            SumCorrectedDevError_PrevYears = Sum("corrected-dev-prev", PrevYear[2]);
            SumCorrectedClassError_PrevYears = Sum("corrected-class-prev", PrevYear[3]);
            SumValueDifferencesDevError_PrevYears = Sum("value-differences-dev-prev", PrevYear[4]);
            SumValueDifferencesClassError_PrevYears = Sum("value-differences-class-prev", PrevYear[5]);
            SumCorrectedValueDifferencesDevError_PrevYears = Sum("corrected-value-differences-dev-prev", PrevYear[6]);
            SumCorrectedValueDifferencesClassError_PrevYears = Sum("corrected-value-differences-class-prev", PrevYear[7]);
            // What is left: the confirmed errors and the value differences, less what was corrected of each.
            SumRemainingDevError = Sum("remaining-dev", Year[0] - Year[2] + Year[4] - Year[6]);
            SumRemainingClassError = Sum("remaining-class", Year[1] - Year[3] + Year[5] - Year[7]);
            SumRemainingDevError_PrevYears = Sum("remaining-dev-prev", PrevYear[0] - PrevYear[2] + PrevYear[4] - PrevYear[6]);
            SumRemainingClassError_PrevYears = Sum("remaining-class-prev", PrevYear[1] - PrevYear[3] + PrevYear[5] - PrevYear[7]);
            // A deviation left in a sample is taken to stand as often in the rest of its population.
            SumEstimatedDevError = Sum("estimated-dev", Year[8]);
            SumDevErrorBeforeConsideringLastYear = Sum("dev-before-last-year", SumRemainingDevError.Value + SumEstimatedDevError.Value);
            SumClassErrorBeforeConsideringLastYear = Sum("class-before-last-year", SumRemainingClassError.Value);
            // The errors left last year turn round in this year's result.
            SumDevErrorsFromPrevYear = Sum("dev-from-prev-year", SumRemainingDevError_PrevYears.Value);
            SumClassErrorsFromPrevYear = Sum("class-from-prev-year", SumRemainingClassError_PrevYears.Value);
            SumDevError = Sum("dev", SumDevErrorBeforeConsideringLastYear.Value + SumDevErrorsFromPrevYear.Value);
            SumClassError = Sum("class", SumClassErrorBeforeConsideringLastYear.Value + SumClassErrorsFromPrevYear.Value);
            TMd Materiality = AppStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(1) + "/" + MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.cGroup + "/" + cMaterialityNumber);
            AcceptedDevError = Sum("accepted-dev", ValueOf(Materiality, "total-result-error-in-qualified-opinion"));
            AcceptedClassError = Sum("accepted-class", ValueOf(Materiality, "classification-error"));
            MarginDevError = Sum("margin-dev", AcceptedDevError.Value - SumDevError.Value);
            MarginClassError = Sum("margin-class", AcceptedClassError.Value - SumClassError.Value);
        }

        /// <summary>The current year's errors of every post, with the post of each, grouped by post.</summary>
        public TGridMd AllErrorsGrid
        {
            get { return FAllErrorsGrid; }
        }

        /// <summary>A post's error register as it stands in the file: an empty grid with its columns.</summary>
        public static TGridMd NewErrorGrid(string Id)
        {
            TGridMd Result = new TGridMd(Id);
            Result.AddModel(new TColMd("text", new TStrMd("", "")), false);
            Result.AddModel(new TColMd("value-diff", new TBoolMd("", false, true)), false);
            Result.AddModel(new TColMd("sizeofsel", new TIntMd("", 0)), false);
            Result.AddModel(new TColMd("population", new TIntMd("", 0)), false);
            Result.AddModel(new TColMd("deviation", new TIntMd("", 0)), false);
            Result.AddModel(new TColMd("corr-deviation", new TIntMd("", 0)), false);
            Result.AddModel(new TColMd("class", new TIntMd("", 0)), false);
            Result.AddModel(new TColMd("corr-class", new TIntMd("", 0)), false);
            return Result;
        }

        TFloatMd Sum(string Id, double Value)
        {
            return (TFloatMd)AddModel(new TFloatMd(Id, Value), false);
        }

        static double ValueOf(TMd Form, string Id)
        {
            TMd Md = Form == null ? null : Form.FindModel(Id, false);
            if (Md is TFloatMd)
                return ((TFloatMd)Md).Value;
            if (Md is TIntMd)
                return ((TIntMd)Md).Value;
            return 0;
        }

        /// <summary>
        /// The sums of year Year's errors (1 the current year): confirmed deviation and classification errors, what of
        /// them was corrected, the value differences and what of them was corrected, and the estimated deviation error;
        /// with Collect the rows go into AllErrorsGrid.
        /// </summary>
        double[] SumYear(int Year, bool Collect)
        {
            double[] Result = new double[9];
            TMd Posts = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(FAppStorageUnit, Year);
            for (int P = 0; Posts != null && P < Posts.ModelCount(); P++)
            {
                TGridMd Errors = Posts.GetModel(P).FindModel(cErrorOnPost, false) as TGridMd;
                for (int Row = 0; Errors != null && Row < Errors.RowCount(); Row++)
                {
                    bool ValueDiff = ((TBoolMd)Cell(Errors, "value-diff", Row)).Value;
                    int SizeOfSel = ((TIntMd)Cell(Errors, "sizeofsel", Row)).Value;
                    int Population = ((TIntMd)Cell(Errors, "population", Row)).Value;
                    int Deviation = ((TIntMd)Cell(Errors, "deviation", Row)).Value;
                    int CorrDeviation = ((TIntMd)Cell(Errors, "corr-deviation", Row)).Value;
                    int Class = ((TIntMd)Cell(Errors, "class", Row)).Value;
                    int CorrClass = ((TIntMd)Cell(Errors, "corr-class", Row)).Value;
                    int Offset = ValueDiff ? 4 : 0;
                    Result[Offset] += Deviation;
                    Result[Offset + 1] += Class;
                    Result[Offset + 2] += CorrDeviation;
                    Result[Offset + 3] += CorrClass;
                    if (SizeOfSel > 0 && Population > SizeOfSel)
                        Result[8] += (double)(Deviation - CorrDeviation) * (Population - SizeOfSel) / SizeOfSel;
                    if (Collect)
                    {
                        int NewRow = FAllErrorsGrid.AddRow();
                        ((TStrMd)Cell(FAllErrorsGrid, "post", NewRow)).Value = Posts.GetModel(P).Id;
                        ((TStrMd)Cell(FAllErrorsGrid, "text", NewRow)).Value = ((TStrMd)Cell(Errors, "text", Row)).Value;
                        ((TBoolMd)Cell(FAllErrorsGrid, "value-diff", NewRow)).Value = ValueDiff;
                        ((TIntMd)Cell(FAllErrorsGrid, "sizeofsel", NewRow)).Value = SizeOfSel;
                        ((TIntMd)Cell(FAllErrorsGrid, "population", NewRow)).Value = Population;
                        ((TIntMd)Cell(FAllErrorsGrid, "deviation", NewRow)).Value = Deviation;
                        ((TIntMd)Cell(FAllErrorsGrid, "corr-deviation", NewRow)).Value = CorrDeviation;
                        ((TIntMd)Cell(FAllErrorsGrid, "class", NewRow)).Value = Class;
                        ((TIntMd)Cell(FAllErrorsGrid, "corr-class", NewRow)).Value = CorrClass;
                    }
                }
            }
            return Result;
        }

        static TMd Cell(TGridMd Grid, string Column, int Row)
        {
            return ((TColMd)Grid.FindModel(Column, false)).get_Value(Row);
        }
    }
}
