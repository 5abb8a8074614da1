namespace MvCompanyDescriptionUnit
{
    public partial class TMvCompanyDescriptionModel
    {
        /// <summary>
        /// Whether the form FormId has the risk panel (its inherent risks, "inherentrisk-grid"): every company description
        /// form has it (no file names one without).
        /// </summary>
        public static bool UseRiskPanel(string FormId)
        {
            return !string.IsNullOrEmpty(FormId);
        }
    }
}
