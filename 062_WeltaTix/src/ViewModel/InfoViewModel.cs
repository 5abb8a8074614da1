/*
 * Keeps the info panel's list of attached files in step with the active navigation item. The
 * constructor subscribes to the navigation view's ActiveItem changes, ShowAttachedFiles moves the
 * OnChanged subscription to the new item and sets HasAccess, and ModelChanged rebuilds the list
 * from the item's attached-files extender. The commands at the end are created lazily, and each
 * receives this instance.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using WeltaTix.Classes;

namespace WeltaTix.ViewModel
{
  /// <summary>
  /// The view model of the info panel: the attached files of the item shown and the one selected,
  /// which the external-document commands act on while HasAccess is set.
  /// </summary>
  public class InfoViewModel : BaseNotifyChange, WeltaTix.Interface.IInfoView
  {
    /// <summary>
    /// The one collection is refilled in place, so bindings to AttachedFiles keep working when the
    /// item changes.
    /// </summary>
    private readonly ObservableCollection<AttachedFile> attachedFiles = new ObservableCollection<AttachedFile>();
    private AttachedFile selectedAttachedFile;
    private bool hasAccess;
    private MvModelUnit.TMd item;

    public ObservableCollection<AttachedFile> AttachedFiles
    {
      get { return attachedFiles; }
    }

    public AttachedFile SelectedAttachedFile
    {
      get { return selectedAttachedFile; }
      set
      {
        // Only an actual change raises PropertyChanged; setting the same value again is silent.
        // HasAccess follows the same rule.
        if (selectedAttachedFile != value)
        {
          selectedAttachedFile = value;
          this.NotifyChanged("SelectedAttachedFile");
        }
      }
    }

    public bool HasAccess
    {
      get { return hasAccess; }
      set
      {
        if (hasAccess != value)
        {
          hasAccess = value;
          this.NotifyChanged("HasAccess");
        }
      }
    }

    /// <summary>
    /// Follows the item made active in the navigation panel (registered before the info panel is made).
    /// </summary>
    public InfoViewModel()
    {
      // If the registered navigation view is null or does not implement INotifyPropertyChanged,
      // the as cast yields null and no subscription is made. The panel then changes only through
      // direct calls to ShowAttachedFiles.
      INotifyPropertyChanged navigation = NavigationViewInterface.TNavigationViewServices.NavigationView as INotifyPropertyChanged;
      if (navigation != null)
        navigation.PropertyChanged += (sender, e) =>
        {
          if (e.PropertyName == "ActiveItem")
            ShowAttachedFiles(NavigationViewInterface.TNavigationViewServices.NavigationView.ActiveItem);
        };
    }

    /// <summary>
    /// Shows the files attached to the item's form (by their descriptions) and follows their changes (the attached
    /// files tell the item); the commands have access while an item of a document the user has not locked is
    /// shown. Nil shows none.
    /// </summary>
    public void ShowAttachedFiles(MvModelUnit.TMd Item)
    {
      // The previous item is detached first, so at most one item's OnChanged reaches ModelChanged.
      if (item != null)
        item.OnChanged -= ModelChanged;
      item = Item;
      if (item != null)
        item.OnChanged += ModelChanged;
      AuditStorageUnit.TAuditStorageUnit document = MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(item) as AuditStorageUnit.TAuditStorageUnit;
      // For example, an item in a document whose UserHasLockedFile is true gives false, an item
      // with no audit document behind it gives true, and a null item gives false.
      HasAccess = item != null && !(document != null && document.UserHasLockedFile);
      // Called directly to fill the list at once. For a null item it passes the guard, since null
      // equals null, and with no extender it clears the list.
      ModelChanged(item);
    }

    private void ModelChanged(MvModelUnit.TMd Md)
    {
      // Ignores notifications from any item other than the one shown now.
      if (Md != item)
        return;
      AttachedFileExtenderUnit.TAttachedFilesExtender extender = item == null ? null : MvUtilsUnit.TMvUtil.GetAttachedFilesExtender(item);
      List<AttachedFile> files = new List<AttachedFile>();
      // The extender null check sits in the loop condition, so a missing extender gives an empty
      // list.
      for (int i = 0; extender != null && i < extender.Count; i++)
        files.Add(new AttachedFile(extender.get_Items(i)));
      // Sorted with AttachedFile's default comparison before the bound list is touched.
      files.Sort();
      // The selection is cleared before the old files are removed, so it never points at a file
      // that is no longer listed.
      SelectedAttachedFile = null;
      attachedFiles.Clear();
      foreach (AttachedFile file in files)
        attachedFiles.Add(file);
    }

    #region The external-document commands (made when first bound: a command is a WPF type)
    /// <summary>
    /// Each command field stays null until its property is first read. The ?? then creates the
    /// command once with this view model and returns that same instance afterwards.
    /// </summary>
    private ICommand copyExtFileIntoArchiveCommand;
    private ICommand addRefOfExtFileIntoArchiveCommand;
    private ICommand urlIntoArchiveCommand;
    private ICommand changeExtFileDescriptionCommand;
    private ICommand changeFYearExtFileCommand;
    private ICommand changeExtFileConnectionToRefCommand;
    private ICommand deleteExtFileCommand;
    private ICommand saveExtFileInArchiveToPlaceOutsideArchiveCommand;

    public ICommand CopyExtFileIntoArchiveCommand
    {
      get { return copyExtFileIntoArchiveCommand ?? (copyExtFileIntoArchiveCommand = new Commands.CopyExtFileIntoArchiveCommand(this)); }
    }

    public ICommand AddRefOfExtFileIntoArchiveCommand
    {
      get { return addRefOfExtFileIntoArchiveCommand ?? (addRefOfExtFileIntoArchiveCommand = new Commands.AddRefOfExtFileIntoArchiveCommand(this)); }
    }

    public ICommand UrlIntoArchiveCommand
    {
      get { return urlIntoArchiveCommand ?? (urlIntoArchiveCommand = new Commands.UrlIntoArchiveCommand(this)); }
    }

    public ICommand ChangeExtFileDescriptionCommand
    {
      get { return changeExtFileDescriptionCommand ?? (changeExtFileDescriptionCommand = new Commands.ChangeExtFileDescriptionCommand(this)); }
    }

    public ICommand ChangeFYearExtFileCommand
    {
      get { return changeFYearExtFileCommand ?? (changeFYearExtFileCommand = new Commands.ChangeFYearExtFileCommand(this)); }
    }

    public ICommand ChangeExtFileConnectionToRefCommand
    {
      get { return changeExtFileConnectionToRefCommand ?? (changeExtFileConnectionToRefCommand = new Commands.ChangeExtFileConnectionToRefCommand(this)); }
    }

    public ICommand DeleteExtFileCommand
    {
      get { return deleteExtFileCommand ?? (deleteExtFileCommand = new Commands.DeleteExtFileCommand(this)); }
    }

    public ICommand SaveExtFileInArchiveToPlaceOutsideArchiveCommand
    {
      get { return saveExtFileInArchiveToPlaceOutsideArchiveCommand ?? (saveExtFileInArchiveToPlaceOutsideArchiveCommand = new Commands.SaveExtFileInArchiveToPlaceOutsideArchiveCommand(this)); }
    }
    #endregion
  }
}
