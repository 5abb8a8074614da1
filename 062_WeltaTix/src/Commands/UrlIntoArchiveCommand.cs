using AddUrlFormUnit;
using MvModelUnit;
using MvUtilsUnit;
using NavigationViewInterface;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Attaches a web link to the item active in the navigation view.
    /// </summary>
    public class UrlIntoArchiveCommand : ExtFileBaseCommand
    {
        public UrlIntoArchiveCommand(InfoViewModel model):base(model) { }

        public override void Execute(object parameter)
        {
            string urlStr = "";
            string urlOnlyStr = "";
            // Both strings are filled by the dialog. Nothing is added when it is cancelled.
            if (TAddUrlForm.ShowDlg(ref urlStr, ref urlOnlyStr))
            {
                INavigationView navigationView = TNavigationViewServices.NavigationView;
                // This assumes the active item is a TMd, since the cast throws otherwise. The
                // attached-files extender is created if the item has none yet.
                var attachedFileExtender = TMvUtil.GetOrCreateAttachedFilesExtender((TMd)navigationView.ActiveItem);
                attachedFileExtender.AddUrl(urlStr, urlOnlyStr);
            }
        }
    }
}
