using Borland.Vcl;

namespace AttachExternalFileFormUnit
{
    /// <summary>
    /// The dialog shown for each file to attach: its description, whether a copy goes into the archive, and whether a
    /// reference is removed (auto delete) with the entry.
    /// </summary>
    [Borland.Delphi.TUnitName("AttachExternalFileFormUnit")]
    public class TAttachExternalFileForm : TForm
    {
        public TLabel FileLabel;
        public TEdit DescriptionEdit;
        public TCheckBox CopyCheckBox;
        public TCheckBox AutoDeleteCheckBox;
        public TButton OkButton;
        public TButton CancelButton;

        public TAttachExternalFileForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>Shows the file with the choices given; true, with the choices made, when the user confirms.</summary>
        public static bool ShowDlg(string aFilePath, ref string aDescription, ref bool aCopy, ref bool aAutoDelete)
        {
            TAttachExternalFileForm Form = new TAttachExternalFileForm((System.ComponentModel.Component)null);
            try
            {
                Form.FileLabel.Caption = aFilePath;
                Form.DescriptionEdit.Text = aDescription;
                Form.CopyCheckBox.Checked = aCopy;
                Form.AutoDeleteCheckBox.Checked = aAutoDelete;
                bool Result = Form.ShowModal() == TModalResult.mrOk;
                if (Result)
                {
                    aDescription = Form.DescriptionEdit.Text;
                    aCopy = Form.CopyCheckBox.Checked;
                    aAutoDelete = Form.AutoDeleteCheckBox.Checked;
                }
                return Result;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
