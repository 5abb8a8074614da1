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

        /// <summary>
        /// Closes the view of the main form before word-processor documents are made, replaced or taken away (the main
        /// form shows one view at a time, which may show one of them).
        /// </summary>
        public static void CloseWp()
        {
            CloseAllViews();
        }

        /// <summary>Closes the view of the main form before templates are replaced (it may show one of them).</summary>
        public static void CloseDgd()
        {
            CloseAllViews();
        }
    }
}
