/*
 * Modal dialog that edits one attached file's description. ShowDlg creates the form without an
 * owner and fills the edit. It copies the edit back into the caller's variable only when the
 * dialog closes with OK, and it frees the form either way.
 */
using Borland.Vcl;

namespace ChangeExtFileDescriptionFormUnit
{
    /// <summary>The dialog that changes an attached file's description.</summary>
    [Borland.Delphi.TUnitName("ChangeExtFileDescriptionFormUnit")]
    public class TChangeExtFileDescriptionForm : TForm
    {
        public TEdit DescriptionEdit;
        public TButton OkButton;
        public TButton CancelButton;

        public TChangeExtFileDescriptionForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>Shows the description given; true, with what was typed, when the user confirms.</summary>
        public static bool ShowDlg(ref string aDescription)
        {
            TChangeExtFileDescriptionForm Form = new TChangeExtFileDescriptionForm((System.ComponentModel.Component)null);
            try
            {
                Form.DescriptionEdit.Text = aDescription;
                bool Result = Form.ShowModal() == TModalResult.mrOk;
                // On cancel, aDescription keeps the value passed in.
                if (Result)
                    aDescription = Form.DescriptionEdit.Text;
                return Result;
            }
            finally
            {
                // Also runs when ShowModal raises, because the form has no owner to free it.
                Form.Free();
            }
        }
    }
}
