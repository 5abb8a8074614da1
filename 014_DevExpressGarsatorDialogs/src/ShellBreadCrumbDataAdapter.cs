/*
 * Exposes shell folders to the breadcrumb control through IBreadCrumbDataAdapter. Every method
 * casts the given object to IShellObjectFolder, so any other item type throws
 * InvalidCastException. Children load asynchronously: QueryChildren returns the calculation task
 * of the folder's SubFoldersInfo, CancelQueryChildren cancels that same calculation, and
 * GetChildren reads its result. The root folder is used only to parse typed paths.
 */
namespace DevExpress.Xpf.Dialogs {
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Media;
    using DevExpress.Dialogs.Core.Base.Helpers;
    using DevExpress.Dialogs.Core.Items;
    using DevExpress.Xpf.Dialogs.Converters;
    using DevExpress.Xpf.Dialogs.Controls;
    using DevExpress.Xpf.Dialogs.Helpers;

    public class ShellBreadCrumbDataAdapter : IBreadCrumbDataAdapter {

        /// <summary>
        /// Only supplies the messages provider for ParsePath.
        /// </summary>
        readonly IShellObjectFolder RootFolder;

        public ShellBreadCrumbDataAdapter(IShellObjectFolder rootFolder) {
            RootFolder = rootFolder;
        }

        public bool HasChildren(object item) {
            IShellObjectFolder folder = (IShellObjectFolder)item;
            return folder.HasSubFolders;
        }
        public Task QueryChildren(object parent) {
            return ((IShellObjectFolder)parent).SubFoldersInfo.GetCollectionLinkCalculationInfo().CalculationTask;
        }
        public void CancelQueryChildren(object parent) {
            ((IShellObjectFolder)parent).SubFoldersInfo.GetCollectionLinkCalculationInfo().CancelCalculation();
        }
        public IEnumerable<object> GetChildren(object parent) {
            return ((IShellObjectFolder)parent).SubFoldersInfo.GetCollectionLinkCalculationInfo().SyncTaskResult;
        }
        public string GetDisplayData(object item) {
            var folder = (IShellObjectFolder)item;
            return folder.DisplayText;
        }
        public ImageSource GetImageSource(object item) {
            IShellObjectFolder folder = (IShellObjectFolder)item;
            // Asks for a 16 pixel icon scaled by the current DPI factor.
            return PlatformHelper.GetImageCore(folder, () => folder.GetImageEntry(16, DPIHelper.GetScaleFactor()));
        }
        public object GetParent(object child) {
            IShellObjectFolder folder = (IShellObjectFolder)child;
            // The desktop folder is the top of the chain, so it returns null as its parent and the
            // breadcrumb stops climbing there.
            return DialogsShellHelper.IsDesktopFolder(folder.AbsolutePidl) ?
                null : folder.GetParentFolder();
        }
        public string GetPath(object item) {
            IShellObjectFolder folder = (IShellObjectFolder)item;
            // The desktop and folders whose FullPath is null or empty show their display text as
            // the path; for example, a folder with an empty FullPath returns its DisplayText.
            if(DialogsShellHelper.IsDesktopFolder(folder.AbsolutePidl))
                return folder.DisplayText;
            if(!string.IsNullOrEmpty(folder.FullPath)) {
                return folder.FullPath;
            } else
                return folder.DisplayText;
        }
        public object ParsePath(string path) {
            return DialogsShellHelper.ConvertPathToShellFolder(path, RootFolder.MessagesProvider);
        }
    }
}
