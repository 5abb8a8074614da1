using MvModelUnit;

namespace MvCompanyDescriptionUnit
{
    /// <summary>
    /// A form of the company description: its model lies under a financial year, in the group
    /// "company-description", named by the form's id ("/root/years[1]/company-description/customer-knowledge").
    /// </summary>
    [Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
    public partial class TMvCompanyDescriptionModel : AuditFormMdUnit.TAuditFormMd
    {
        public const string cGroup = "company-description";

        public TMvCompanyDescriptionModel(string Id) : base(Id)
        {
        }

        public TMvCompanyDescriptionModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvCompanyDescriptionModel(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        /// <summary>
        /// The class reference of the company description forms: their models lie in the group "company-description".
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class ij : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly ij brv = new ij();

            public ij()
            {
                FInstanceTypeHandle = typeof(TMvCompanyDescriptionModel).TypeHandle;
            }

            public override string GroupString()
            {
                return "/" + cGroup;
            }

            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
            {
                return new TMvCompanyDescriptionModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvCompanyDescriptionModel(ModelElement, FileVersion, Options);
            }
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
