using MvModelUnit;

namespace MvCompanyDescriptionUnit
{
    /// <summary>
    /// A form of the company description: its model lies under a financial year, in the group
    /// "company-description", named by the form's id ("/root/years[1]/company-description/customer-knowledge").
    /// </summary>
    [Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
    public partial class TMvCompanyDescriptionModel : TMd
    {
        public const string cGroup = "company-description";

        public TMvCompanyDescriptionModel(string Id) : base(Id)
        {
        }

        /// <summary>
        /// The model of form FormId in the company description of the year at YearsAddress; nil when the file has none.
        /// </summary>
        public static TMd GetCompanyDescriptionModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string YearsAddress, string FormId)
        {
            return AppStorageUnit.ModelManager.GetModelWithAddress(YearsAddress + "/" + cGroup + "/" + FormId);
        }
    }
}
