using NavigationViewInterface;
using System.Windows;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Show the external document reference dialog and add the reference if ok 
    /// </summary>
    public class AddRefOfExtFileIntoArchiveCommand : ExtFileBaseCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public AddRefOfExtFileIntoArchiveCommand(InfoViewModel model)
            : base(model)
        {
        }

        /// <summary>
        ///  Method to execute when called from command binding in XAML 
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            string setDescriptionOfPath = "";
            string setYear = "";
            // Both values start empty, and the dialog fills them through ref. If the dialog
            // returns false, nothing is added.
            if (ExternalDocRefFormUnit.TExternalDocumentReferenceForm.ShowDlg(ref setDescriptionOfPath, ref setYear))
            {
                INavigationView defaultNavigationView = TNavigationViewServices.NavigationView;
                // Creates the attached files extender on the active navigation item if it has
                // none, so AddReference always has a target.
                AttachedFileExtenderUnit.TAttachedFilesExtender attachedFilesExtender =
                    MvUtilsUnit.TMvUtil.GetOrCreateAttachedFilesExtender(defaultNavigationView.ActiveItem);
                attachedFilesExtender.AddReference(setDescriptionOfPath, setYear);
            }
        }
    }

}
