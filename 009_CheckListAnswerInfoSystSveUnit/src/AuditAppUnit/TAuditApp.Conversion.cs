namespace AuditAppUnit
{
    public abstract partial class TAuditApp
    {
        /// <summary>Whether the customer's licence allows the documentation to be made with Apta (off without a licence saying so).</summary>
        public bool GetUseAptaDocumentationPossible()
        {
            ReCustomerinfoUnit.TReCustomerInfo CustomerInfo = CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo as ReCustomerinfoUnit.TReCustomerInfo;
            return CustomerInfo != null && CustomerInfo.AptaDocumentation;
        }

        /// <summary>
        /// The Files menu's new financial year: the open document goes over to the year after its current one (twelve
        /// months, from the day after its last day). The year becomes the document's current year (the one before it its
        /// previous year) and a year of its accounts manager, as the imports add years, before the conversion the program
        /// registers moves the document on; a file its user locked is open to changes after it (message 8237). A document
        /// without a current year is asked for it first (as the text import asks for the years it lacks); Cancel leaves it.
        /// </summary>
        public void ConvertToNewFinancialYear()
        {
            AuditStorageUnit.TAuditStorageUnit FS = ActiveStorageUnit;
            if (FS.FinancialYears.Count == 0 && !UpdateFinancialYearFormUnit.TUpdateFinancialYearForm.ShowDlg(FS.FinancialYears, false, false, AuditAppRes.Properties.Resources.cNoFinancialYearExistCaption))
                return;
            System.DateTime Start = ((System.DateTime)CompDataUnit.TCompData.GetEndFinancialYearTDateTime(FS, 1)).AddDays(1);
            System.DateTime End = Start.AddYears(1).AddDays(-1);
            // the new year in front ("/root/years[1]"), each year held one place on
            FinancialYearsManagerUnit.TFinancialYearsManager Years = FS.FinancialYears;
            Years.AddFinancialYear(Start, End);
            for (int I = Years.Count - 1; I > 0; I--)
                Years.ChangeFinancialYear(Years.get_FinancialYears(I - 1).GetStartDate(), Years.get_FinancialYears(I - 1).GetEndDate(), I);
            Years.ChangeFinancialYear(Start, End, 0);
            AMUtilitiesUnit.TAMUtilities.AddFinancialYearIfNotExists(Start, End, FS.AccountsManager);
            AuditConversionUnit.TAuditConversion Conversion = (AuditConversionUnit.TAuditConversion)DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(AuditConversionUnit.TAuditConversion));
            Conversion.ConvertFinancialYear(FS, Start, End);
            // the conversion's YearConvert forgets the key ratios' years: they are added again for the new year, at most
            // six, as the Norwegian conversion adds them
            for (int I = 0; I < System.Math.Min(Years.Count, 6); I++)
                FS.KeyRatioManager.AddFinancialYear(Years.get_FinancialYears(I).GetStartDate(), Years.get_FinancialYears(I).GetEndDate());
        }
    }
}
