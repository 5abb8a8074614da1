using Borland.Delphi;

namespace ViewUtils
{
    /// <summary>
    /// The views of the main form: closing them before the document they show is closed, saved over or replaced.
    /// </summary>
    [TUnitName("ViewUtils")]
    public class TViewUtils
    {
        /// <summary>Closes the main form's views (the open document's view).</summary>
        public static void CloseAllViews()
        {
            MvMainFormUnit.TMvMainForm MainForm = AuditAppUnit.Units.AuditAppUnit.NewMainForm;
            if (MainForm != null)
                MainForm.CloseAllViews();
        }
    }
}
