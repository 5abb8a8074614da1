using MvModelUnit;

namespace SignatureFrameUnit
{
    /// <summary>
    /// The signatures of the forms (their top panel's "made by", the auditor's and the client's approval: a sign, a position
    /// and a date each).
    /// </summary>
    public partial class TSignatureFrame
    {
        static readonly string[] FSignatures = { TopPanelFrameUnit.TTopPanel_Frame.cApprovedBy, TopPanelFrameUnit.TTopPanel_Frame.cApprovedByAudit, TopPanelFrameUnit.TTopPanel_Frame.cApprovedByClient };

        /// <summary>Blanks the sign and the date of every signature of every form (the positions are kept).</summary>
        public static void ClearSignAndDateOnAllForms(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            AuditFormHelperUnit.TAuditFormHelper.CallbackOnAllForms(AppStorageUnit, Form =>
            {
                foreach (string Signature in FSignatures)
                {
                    TStrMd Sign = Form.FindModel(Signature + "-sign", false) as TStrMd;
                    if (Sign != null)
                        Sign.Value = "";
                    TDateMd Date = Form.FindModel(Signature + "-date", false) as TDateMd;
                    if (Date != null)
                        Date.Value = 0;
                }
            });
        }

        /// <summary>A new financial year: the forms are signed anew, so every sign and date is blanked.</summary>
        public static void ClearSignAndDateNewFinacialYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            ClearSignAndDateOnAllForms(AppStorageUnit);
        }
    }
}
