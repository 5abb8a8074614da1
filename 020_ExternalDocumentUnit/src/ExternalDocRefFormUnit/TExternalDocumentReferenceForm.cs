using Borland.Vcl;

namespace ExternalDocRefFormUnit
{
    /// <summary>The dialog that attaches a reference to a file outside the archive: the file's path and its description.</summary>
    [Borland.Delphi.TUnitName("ExternalDocRefFormUnit")]
    public class TExternalDocumentReferenceForm : TForm
    {
        public TEdit PathEdit;
        public TEdit DescriptionEdit;
        public TButton OkButton;
        public TButton CancelButton;

        public TExternalDocumentReferenceForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>Shows the path and description given; true, with what was typed in them, when the user confirms.</summary>
        public static bool ShowDlg(ref string aPath, ref string aDescription)
        {
            TExternalDocumentReferenceForm Form = new TExternalDocumentReferenceForm((System.ComponentModel.Component)null);
            try
            {
                Form.PathEdit.Text = aPath;
                Form.DescriptionEdit.Text = aDescription;
                bool Result = Form.ShowModal() == TModalResult.mrOk;
                if (Result)
                {
                    aPath = Form.PathEdit.Text;
                    aDescription = Form.DescriptionEdit.Text;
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
