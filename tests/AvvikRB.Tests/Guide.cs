/*
 * Hosts the guide control in a real, shown window so that its load-time code runs, then gives
 * tests access to its private controls by field name through reflection. The audit file is handed
 * to the handler before the control is constructed.
 */
using System.Reflection;
using System.Windows.Forms;
using AuditStorageUnit;
using QualifiedOpininionHandlerUnit;

namespace AvvikRB.Tests
{
    // The guide as 062's QualifiedOptionsWindow hosts it: the active file handed to the handler,
    // then the control made and put in a window.
    sealed class Guide
    {
        public readonly frmMain Frm;
        public readonly Form Host;
        /// <summary>
        /// Set by the control's CloseFormEvent, so tests can check that the close button asked the
        /// host to close.
        /// </summary>
        public bool CloseAsked;

        public Guide(TAuditStorageUnit File)
        {
            TQualifiedOpininionHandler.SetAuditStorageUnitQu(File);
            Frm = new frmMain();
            Frm.CloseFormEvent += (s, e) => CloseAsked = true;
            Host = new Form();
            Host.Controls.Add(Frm);
            Host.Show();
            // Lets pending window messages run so the control has finished showing before a test
            // reads it.
            Application.DoEvents();
        }

        public T Get<T>(string Name)
        {
            // Looks up an instance field of the control by name, public or not, and casts it; with
            // a wrong name GetField returns null and the call throws.
            return (T)typeof(frmMain).GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Frm);
        }

        public void Check(string Radio)
        {
            Get<RadioButton>(Radio).Checked = true;
        }

        public bool Open(string Section)
        {
            return Get<VIBlend.WinForms.Controls.vNavPaneItem>(Section).Enabled;
        }

        public void Close()
        {
            // Clicks the close button, the path by which tests see answers written back to the
            // file, then disposes the host window.
            Get<Button>("btnClose").PerformClick();
            Host.Dispose();
        }
    }
}
