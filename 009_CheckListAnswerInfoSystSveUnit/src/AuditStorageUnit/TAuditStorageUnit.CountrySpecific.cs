namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        CountrySpecificBaseUnit.TBaseCountrySpecific FCountrySpecific;

        /// <summary>The country version's parts the document's forms ask (help pages ...).</summary>
        public CountrySpecificBaseUnit.TBaseCountrySpecific CountrySpecific
        {
            get
            {
                if (FCountrySpecific == null)
                    FCountrySpecific = new CountrySpecificBaseUnit.TBaseCountrySpecific();
                return FCountrySpecific;
            }
        }
    }
}
