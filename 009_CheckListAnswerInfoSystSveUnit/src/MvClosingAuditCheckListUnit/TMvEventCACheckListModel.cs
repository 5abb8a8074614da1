using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvClosingAuditCheckListUnit
{
    /// <summary>
    /// The closing audit checklist on events after the balance sheet day (no file holds it; the form list of the printouts names it): its fields are the ones its form's view and
    /// printout add.
    /// </summary>
    [Borland.Delphi.TUnitName("MvClosingAuditCheckListUnit")]
    public partial class TMvEventCACheckListModel : TMvBaseClosingAuditCheckListModel
    {
        public TMvEventCACheckListModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvEventCACheckListModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : TMvBaseClosingAuditCheckListModel.nb
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvEventCACheckListModel).TypeHandle;
                FClassParent = TMvBaseClosingAuditCheckListModel.nb.bpe;
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvEventCACheckListModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvEventCACheckListModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
