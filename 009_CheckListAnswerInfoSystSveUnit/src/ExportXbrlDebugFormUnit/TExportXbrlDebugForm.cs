/*
 * Shows a modal dialog for choosing output paths for an inline XBRL file and an optional instance
 * document, then runs an export with those paths. Execute creates the form, Init fills default
 * paths from settings and the company id, and ShowModal hands control to the button handlers. The
 * form is freed afterwards. Each Create click builds a new exporter, asks it for taxonomy ids and
 * frees it when the export ends.
 */
using Borland.Vcl;

namespace ExportXbrlDebugFormUnit
{
    public class TExportXbrlDebugForm : Borland.Vcl.TForm
    {
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TEdit iXbrlFileNameEdit;
        public Borland.Vcl.TEdit InstanceDocumentFileNameEdit;
        public Borland.Vcl.TCheckBox CreateInstanceDocCheckBox;
        public Borland.Vcl.TButton CreateButton;
        public Borland.Vcl.TSpeedButton iXbrlFileDlgSpeedButton;
        public Borland.Vcl.TSpeedButton InstanceFileDlgSpeedButton;
        public Borland.Vcl.TButton CloseButton;
        public Borland.Vcl.TSaveDialog iXbrlSaveDialog;
        public Borland.Vcl.TSaveDialog XbrlInstanceSaveDialog;
        public Borland.Vcl.TCheckBox HighLightCheckBox;
        /// <summary>
        /// Set by Init and used by GetFilename and DoExport, so Init must run before the form is
        /// shown.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

        public TExportXbrlDebugForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        public void iXbrlFileDlgSpeedButtonClick(object Sender)
        {
            // The dialog opens on the current path, and the edit changes only when the dialog is
            // accepted.
            iXbrlSaveDialog.FileName = iXbrlFileNameEdit.Text;
            if (iXbrlSaveDialog.Execute())
                iXbrlFileNameEdit.Text = iXbrlSaveDialog.FileName;
        }

        public void InstanceFileDlgSpeedButtonClick(object Sender)
        {
            XbrlInstanceSaveDialog.FileName = InstanceDocumentFileNameEdit.Text;
            if (XbrlInstanceSaveDialog.Execute())
                InstanceDocumentFileNameEdit.Text = XbrlInstanceSaveDialog.FileName;
        }

        public void CreateButtonClick(object Sender)
        {
            DoExport();
        }

        public void CreateInstanceDocCheckBoxClick(object Sender)
        {
            // Keeps the path edit and its browse button usable only while an instance document is
            // requested.
            InstanceDocumentFileNameEdit.Enabled = CreateInstanceDocCheckBox.Checked;
            InstanceFileDlgSpeedButton.Enabled = CreateInstanceDocCheckBox.Checked;
        }

        /// <summary>
        /// Builds a default path from the folder stored under aKey in the "Xbrl" settings section,
        /// falling back to special folder 0. The file is named after the company id, or "Test" when
        /// the id is empty. For example, folder "D:\Out" with no id and ".xml" gives
        /// "D:\Out\Test.xml".
        /// </summary>
        internal string GetFilename(string aKey, string aFileExt)
        {
            string result = default(string);
            string s1 = default(string);
            s1 = CompDataUnit.TCompData.GetCompanyIdNo(FAppStorageUnit);
            result = Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString("Xbrl", aKey, CyveviaSystemUtils.TFileUtils.GetSpecialFolder(0), false));
            if (!string.IsNullOrEmpty(s1))
                result = result + s1 + aFileExt;
            else
                result = result + "Test" + aFileExt;
            return result;
        }

        internal void Init(BaseAppStorageUnit.TBaseAppStorageUnit aAppStorageUnit)
        {
            FAppStorageUnit = aAppStorageUnit;
            iXbrlFileNameEdit.Text = GetFilename("iXbrlFilePath", ".xhtml");
            InstanceDocumentFileNameEdit.Text = GetFilename("XbrlInstanceFilePath", ".xml");
        }

        internal void DoExport()
        {
            BvExportXbrlUnit.TBvExportXbrl export = default(BvExportXbrlUnit.TBvExportXbrl);
            export = new BvExportXbrlUnit.TBvExportXbrl(FAppStorageUnit);
            try
            {
                int[] ids = default(int[]);
                string cInstanceDocFilename = default(string);
                ids = export.GetTaxonomyIds();
                // An empty instance file name is passed when the checkbox is off.
                if (CreateInstanceDocCheckBox.Checked)
                    cInstanceDocFilename = InstanceDocumentFileNameEdit.Text;
                else
                    cInstanceDocFilename = "";
                export.DoExport(ids, "SEK", iXbrlFileNameEdit.Text, cInstanceDocFilename, HighLightCheckBox.Checked, true);
            }
            finally
            {
                // The exporter is freed even when the export throws.
                export.Free();
            }
        }

        public static void Execute(BaseAppStorageUnit.TBaseAppStorageUnit aAppStorageUnit)
        {
            TExportXbrlDebugForm debugForm = default(TExportXbrlDebugForm);
            // The form has no owner, so the finally block below is what frees it.
            debugForm = new TExportXbrlDebugForm(null);
            try
            {
                debugForm.Init(aAppStorageUnit);
                debugForm.ShowModal();
            }
            finally
            {
                debugForm.Free();
            }
        }
    }
}
