using System.Collections.ObjectModel;
using WeltaTix.Classes;

namespace WeltaTix.ViewModel
{
  /// <summary>
  /// The view model of the info panel: the attached files of the item shown and the one selected,
  /// which the external-document commands act on while HasAccess is set.
  /// </summary>
  public class InfoViewModel : BaseNotifyChange, WeltaTix.Interface.IInfoView
  {
    private readonly ObservableCollection<AttachedFile> attachedFiles = new ObservableCollection<AttachedFile>();
    private AttachedFile selectedAttachedFile;
    private bool hasAccess;

    public ObservableCollection<AttachedFile> AttachedFiles
    {
      get { return attachedFiles; }
    }

    public AttachedFile SelectedAttachedFile
    {
      get { return selectedAttachedFile; }
      set
      {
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
  }
}
