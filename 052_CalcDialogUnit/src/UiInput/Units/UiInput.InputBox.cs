using Borland.Vcl;
using IDelphiFormServiceUnit;

namespace UiInput.Units
{
    public sealed partial class UiInput
    {
        /// <summary>
        /// Asks the user for a line of text: a dialog with the prompt, an edit holding Value (at most MaxLength characters,
        /// 0: no limit) and OK/Cancel. OK closes it only when the text passes Func (no Func: any text). Returns the dialog's
        /// modal result (1 = OK), Value then holding the text. Every caller passes 0 as Options, whose meaning no caller shows.
        /// </summary>
        public static int InputBox(string ACaption, string APrompt, ref string Value, int MaxLength, byte Options, TValidFunc Func, int HelpContext)
        {
            TForm Form = new TForm(null, 0, TFormBorderStyle.bsDialog);
            TCallbackHelp Help = new TCallbackHelp();
            try
            {
                Help.Func = Func;
                Form.Caption = ACaption;
                TLabel Prompt = new TLabel(Form);
                Prompt.Parent = Form;
                Prompt.Caption = APrompt;
                TCustomEdit Edit = new TCustomEdit(Form);
                Edit.Parent = Form;
                Edit.MaxLength = MaxLength;
                Edit.Text = Value;
                TButton OkButton = new TButton(Form);
                OkButton.Parent = Form;
                OkButton.Caption = "OK";
                OkButton.OnClick = delegate
                {
                    if (Help.DoFunc(Edit.Text))
                        Form.ModalResult = TModalResult.mrOk;
                };
                TButton CancelButton = new TButton(Form);
                CancelButton.Parent = Form;
                CancelButton.Caption = "Cancel";
                CancelButton.OnClick = delegate { Form.ModalResult = TModalResult.mrCancel; };
                Form.ActiveControl = Edit;
                int Result = (int)TDelphiFormServiceHelper.ShowModal(Form, null);
                if (Result == (int)TModalResult.mrOk)
                    Value = Edit.Text;
                return Result;
            }
            finally
            {
                Help.Free();
                TDelphiFormServiceHelper.FreeForm(Form);
            }
        }
    }
}
