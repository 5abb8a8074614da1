using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvRoutineDescriptionUnit
{
    /// <summary>
    /// A routine description form (the routine itself, its head, what to consider). No file shows a group for
    /// its models, so they lie directly under the year.
    /// </summary>
    [Borland.Delphi.TUnitName("MvRoutineDescriptionUnit")]
    public partial class TMvRoutineDescriptionModel : AuditFormMdUnit.TAuditFormMd
    {
        public TMvRoutineDescriptionModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvRoutineDescriptionModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class jn : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly jn blr = new jn();

            public jn()
            {
                FInstanceTypeHandle = typeof(TMvRoutineDescriptionModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }
        }
    }
}
