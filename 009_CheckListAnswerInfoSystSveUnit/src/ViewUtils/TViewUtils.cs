using Borland.Delphi;

namespace ViewUtils
{
    /// <summary>
    /// The views of the main form: closing them before the document they show is closed, saved over or replaced.
    /// </summary>
    [TUnitName("ViewUtils")]
    public class TViewUtils
    {
        /// <summary>Closes the view the main form's view manager shows (the open document's view), as a cancel.</summary>
        public static void CloseAllViews()
        {
            MvMainFormUnit.TMvMainForm MainForm = AuditAppUnit.Units.AuditAppUnit.NewMainForm;
            ValsaRen.TMEPViewManager Manager = MainForm == null ? null : MainForm.ViewManager as ValsaRen.TMEPViewManager;
            if (Manager != null && Manager.View != null)
                Manager.View.ViewClose(DataModelTypes.TViewResult.vrCancel);
        }
    }
}
