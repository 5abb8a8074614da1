using Borland.Delphi;
using MvModelUnit;

namespace MvCompanyDescriptionUnit
{
    /// <summary>
    /// The company description form on the company's information systems (its "checklist" grid is
    /// answered through the country's TChLiAnswer_InfoSys class).
    /// </summary>
    [Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
    public partial class TInformationSystemCompanyDescriptionModel : TMvCompanyDescriptionModel
    {
        public TInformationSystemCompanyDescriptionModel(string Id) : base(Id)
        {
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTInformationSystemCompanyDescriptionModel : TMd.Meta
        {
            public static readonly MetaTInformationSystemCompanyDescriptionModel Instance = new MetaTInformationSystemCompanyDescriptionModel();

            public MetaTInformationSystemCompanyDescriptionModel() : base(typeof(TInformationSystemCompanyDescriptionModel).TypeHandle)
            {
            }

            /// <summary>
            /// The form's id, the name of its model under the company description.
            /// </summary>
            public string HardCodedFormId()
            {
                return "information-system";
            }
        }
    }
}
