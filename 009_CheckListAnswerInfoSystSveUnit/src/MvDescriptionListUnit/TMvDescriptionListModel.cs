using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvDescriptionListUnit
{
    /// <summary>
    /// A description list form (the independence analysis forms "AnalyseIndependent 1" ...). No file shows a
    /// group for its models, so they lie directly under the year.
    /// </summary>
    [Borland.Delphi.TUnitName("MvDescriptionListUnit")]
    public partial class TMvDescriptionListModel : AuditFormMdUnit.TAuditFormMd
    {
        public TMvDescriptionListModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvDescriptionListModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class mx : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly mx bpa = new mx();

            public mx()
            {
                FInstanceTypeHandle = typeof(TMvDescriptionListModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }
        }
    }
}
