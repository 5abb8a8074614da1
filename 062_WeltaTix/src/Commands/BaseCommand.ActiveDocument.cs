using System;
using System.Windows.Threading;

namespace WeltaTix.Commands
{
  public abstract partial class BaseCommand
  {
    /// <summary>True while the open document is not a shared file (no document open: false).</summary>
    public static bool CurrentStorageUnitIsNotShared()
    {
      return App.auditApp != null && App.auditApp.ActiveStorageUnit != null && !App.auditApp.ActiveStorageUnit.IsSharedFile;
    }

    /// <summary>The view the main form shows (nil when it shows none).</summary>
    public static DataModelTypes.IMEPView ActiveView()
    {
      if (App.auditApp == null || App.auditApp.MainForm == null)
        return null;
      Controls.AuditViewManager ViewManager = App.auditApp.MainForm.ViewManager as Controls.AuditViewManager;
      return ViewManager == null || ViewManager.ContentFrame == null ? null : ViewManager.ContentFrame.CYVEVIAViewManager.View;
    }

    /// <summary>Runs the command once the program is idle (when it can then be executed).</summary>
    public void Enqueue()
    {
      Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
      {
        if (CanExecute(null))
          Execute(null);
      }));
    }
  }
}
