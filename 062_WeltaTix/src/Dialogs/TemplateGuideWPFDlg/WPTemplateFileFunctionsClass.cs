/*
 * Declares one class with a single static method that takes a template guide structure; the method
 * body is empty, so calling it has no effect.
 */
using BaseAppStorageUnit;
using MvControls1_0_R_Assembly;
using MvNavigationTreeUnit;
using RePaths.Units;
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    public class WPTemplateFileFunctionsClass
    {
        //---------------------------------------------------------------------
        public static void _ReadWpTemplates(TTemplateGuideStruct templateGuideStruct)
        {
        }

    }
}
