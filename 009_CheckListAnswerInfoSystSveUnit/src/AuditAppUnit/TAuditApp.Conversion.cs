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
    }
}
