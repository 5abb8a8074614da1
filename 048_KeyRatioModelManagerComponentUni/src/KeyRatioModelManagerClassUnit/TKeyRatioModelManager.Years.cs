using System.Collections.Generic;
using Borland.Delphi;

namespace KeyRatioModelManagerClassUnit
{
    public partial class TKeyRatioModelManager
    {
        internal readonly List<KeyValuePair<TDateTime, TDateTime>> FFinancialYears = new List<KeyValuePair<TDateTime, TDateTime>>();
        internal string FTerms = "";

        /// <summary>The financial years the key ratios are worked out for (first and last day), in the order added.</summary>
        public List<KeyValuePair<TDateTime, TDateTime>> FinancialYears
        {
            get { return FFinancialYears; }
        }

        /// <summary>The terms of the key ratios worked out.</summary>
        public string Terms
        {
            get { return FTerms; }
        }

        /// <summary>Adds a financial year to those the key ratios are worked out for (nothing when it is there already).</summary>
        public void AddFinancialYear(TDateTime StartDate, TDateTime EndDate)
        {
            KeyValuePair<TDateTime, TDateTime> Year = new KeyValuePair<TDateTime, TDateTime>(StartDate, EndDate);
            if (!FFinancialYears.Contains(Year))
                FFinancialYears.Add(Year);
        }

        /// <summary>
        /// Starts the key ratios anew from the default terms, without financial years; with KeepUserTerms the terms the user
        /// added after the defaults are kept. Year (-1 all) is the year whose values are to be worked out first.
        /// </summary>
        public void LoadDefaultKeyRatio(bool KeepUserTerms, int Year)
        {
            string Extra = KeepUserTerms && FTerms.StartsWith(FDefaultTerms ?? "") ? FTerms.Substring((FDefaultTerms ?? "").Length) : "";
            FTerms = (FDefaultTerms ?? "") + Extra;
            FFinancialYears.Clear();
        }

        /// <summary>A new financial year: the years the key ratios were worked out for are forgotten (they are added again for the new year).</summary>
        public void YearConvert()
        {
            FFinancialYears.Clear();
        }
    }
}
