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
        /// The Files menu's new financial year: the open document goes over to the year after its current one (the same
        /// length, from the day after its last day) through the conversion the program registers.
        /// </summary>
        public void ConvertToNewFinancialYear()
        {
            AuditStorageUnit.TAuditStorageUnit FS = ActiveStorageUnit;
            System.DateTime Start = ((System.DateTime)CompDataUnit.TCompData.GetEndFinancialYearTDateTime(FS, 1)).AddDays(1);
            AuditConversionUnit.TAuditConversion Conversion = (AuditConversionUnit.TAuditConversion)DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(AuditConversionUnit.TAuditConversion));
            Conversion.ConvertFinancialYear(FS, Start, Start.AddYears(1).AddDays(-1));
        }
    }
}
