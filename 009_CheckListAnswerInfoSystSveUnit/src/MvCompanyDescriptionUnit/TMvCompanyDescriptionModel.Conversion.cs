namespace MvCompanyDescriptionUnit
{
    public partial class TMvCompanyDescriptionModel
    {
        /// <summary>The company description form the item opens; nil while it has no data or opens another form.</summary>
        public static TMvCompanyDescriptionModel GetCompanyDescriptionModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
        {
            return ItemMd.GetAuditFormMd() as TMvCompanyDescriptionModel;
        }

        /// <summary>
        /// A new financial year: the company descriptions describe the company as it is, so they are carried into the new
        /// year as they are.
        /// </summary>
        public static void ConvertYear(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
        }
    }
}
