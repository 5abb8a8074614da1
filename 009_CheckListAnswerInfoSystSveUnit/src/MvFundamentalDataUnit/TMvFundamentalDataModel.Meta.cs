using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvFundamentalDataUnit
{
    // The class reference of the fundamental data form (no other file holds it): its model lies under the year in the
    // group "fundamentaldata" with the id "fundamental data" ("/root/years[1]/fundamentaldata/fundamental data", the
    // address the investment summation and the conversion units read).
    public partial class TMvFundamentalDataModel
    {
        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Meta : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static new Meta Instance = new Meta();

            public Meta()
            {
                FInstanceTypeHandle = typeof(TMvFundamentalDataModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override string GroupString()
            {
                return "/fundamentaldata";
            }

            public override string HardCodedFormId()
            {
                return "fundamental data";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvFundamentalDataModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvFundamentalDataModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
