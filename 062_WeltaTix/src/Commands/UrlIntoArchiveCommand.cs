using AddUrlFormUnit;
using MvModelUnit;
using MvUtilsUnit;
using NavigationViewInterface;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Attaches a web address to the item active in the navigation view. A dialog collects the
    /// address, and enablement comes from the base class's HasAccess check.
    /// </summary>
    public class UrlIntoArchiveCommand : ExtFileBaseCommand
    {
        public UrlIntoArchiveCommand(InfoViewModel model):base(model) { }

        public override void Execute(object parameter)
        {
            string urlStr = "";
            string urlOnlyStr = "";
            // The dialog fills both strings through ref; they are used only when it returns true.
            if (TAddUrlForm.ShowDlg(ref urlStr, ref urlOnlyStr))
            {
                INavigationView navigationView = TNavigationViewServices.NavigationView;
                // The attached-files extender is created if the item has none yet.
                var attachedFileExtender = TMvUtil.GetOrCreateAttachedFilesExtender(navigationView.ActiveItem);
                attachedFileExtender.AddUrl(urlStr, urlOnlyStr);
            }
        }
    }
}
