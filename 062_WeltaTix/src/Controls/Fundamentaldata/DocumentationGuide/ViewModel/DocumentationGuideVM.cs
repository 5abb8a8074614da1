/*
 * Groups the help text and signature header with the yes/no checklist. Both are built from the
 * same TMdBase, so they share one model and one read-only flag.
 */
using WeltaTix.Controls.Containers.Headers.ViewModel;
using WeltaTix.Controls.Fundamentaldata.DocumentationGuide.Checklist.ViewModel;
using WeltaTix.Model;
using WeltaTix.ViewModel;

namespace WeltaTix.Controls.Fundamentaldata.DocumentationGuide.ViewModel
{
    public class DocumentationGuideVM : ViewModelBase
    {
        public DocumentationGuideVM(TMdBase modelBase)
        {
            ModelBase = modelBase;

            HelpTextAndSignatureContainerVM = new HelpTextAndSignatureHeaderVM(modelBase);
            YesNoChecklistVM                = new YesNoChecklistVM(modelBase);
         }

        public HelpTextAndSignatureHeaderVM HelpTextAndSignatureContainerVM { get; set; }

        public YesNoChecklistVM YesNoChecklistVM { get; set; }
    }
}
