using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvRoutineDescriptionUnit
{
    // The constructors and fields of the routine description head form and its class reference's singleton (no other
    // file holds them); the fields are the ones its printout reads: the checklist, the description and the conclusion.
    public partial class TMvRoutineDescriptionHeadModel
    {
        public static RoutineDescriptionHeadModelClass bso;

        public TMvRoutineDescriptionHeadModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            AddModel(AuditPrint.TAuditPrintout.NewCheckList(), true);
            AddModel(new TStrMd("descriptiontext-memo", ""), true);
            AddModel(new TStrMd("conclusion-memo", ""), true);
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvRoutineDescriptionHeadModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }
    }
}
