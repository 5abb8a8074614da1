namespace AuditAppUnit
{
    public abstract partial class TAuditApp
    {
        readonly CountryAppSpecificBaseUnit.TBaseCountryAppUtils FAppUtils = new CountryAppSpecificBaseUnit.TBaseCountryAppUtils();

        /// <summary>The country version's settings of the program (where its updates are looked for ...).</summary>
        public CountryAppSpecificBaseUnit.TBaseCountryAppUtils AppUtils
        {
            get { return FAppUtils; }
        }
    }
}
