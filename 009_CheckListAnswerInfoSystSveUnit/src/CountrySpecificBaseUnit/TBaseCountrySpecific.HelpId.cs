namespace CountrySpecificBaseUnit
{
    public partial class TBaseCountrySpecific
    {
        /// <summary>
        /// The country version's help page of a form shown in the frame of class aFrameClassName
        /// (aIndex: the frame's page); false when the version names none (the frame then names its own).
        /// </summary>
        public virtual bool GetFormHelpId(AuditFormMdUnit.TAuditFormMd aForm, string aFrameClassName, int aIndex, out string aHelpId)
        {
            aHelpId = null;
            return false;
        }
    }
}
