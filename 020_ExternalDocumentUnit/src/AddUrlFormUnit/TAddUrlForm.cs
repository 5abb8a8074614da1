using Borland.Vcl;

namespace AddUrlFormUnit
{
    /// <summary>The dialog that attaches a web address: the text it is listed with and the address.</summary>
    [Borland.Delphi.TUnitName("AddUrlFormUnit")]
    public class TAddUrlForm : TForm
    {
        public TEdit UrlEdit;
        public TEdit UrlOnlyEdit;
        public TButton OkButton;
        public TButton CancelButton;

        public TAddUrlForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>Shows the text and address given; true, with what was typed in them, when the user confirms.</summary>
        public static bool ShowDlg(ref string aUrl, ref string aUrlOnly)
        {
            TAddUrlForm Form = new TAddUrlForm((System.ComponentModel.Component)null);
            try
            {
                Form.UrlEdit.Text = aUrl;
                Form.UrlOnlyEdit.Text = aUrlOnly;
                bool Result = Form.ShowModal() == TModalResult.mrOk;
                if (Result)
                {
                    aUrl = Form.UrlEdit.Text;
                    aUrlOnly = Form.UrlOnlyEdit.Text;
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
