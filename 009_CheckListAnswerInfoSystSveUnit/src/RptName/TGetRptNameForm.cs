using Borland.Vcl;

namespace RptName
{
    /// <summary>The name of a new word-processor document, and whether it is bound to the financial year.</summary>
    [Borland.Delphi.TUnitName("RptName")]
    public class TGetRptNameForm : TForm
    {
        public TLabel NameLabel;
        public TEdit NameEdit;
        public TCheckBox FinancialYearCheckBox;
        public TButton OkButton;
        public TButton CancelButton;

        public TGetRptNameForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Shows the name and the financial-year link for the user to change; true, with the values the user gave, when
        /// the user confirms. AHelpContext is the form's help page.
        /// </summary>
        public static bool Execute(ref string AName, ref bool AConnectedToFinancialYear, int AHelpContext)
        {
            TGetRptNameForm Form = new TGetRptNameForm((System.ComponentModel.Component)null);
            try
            {
                Form.HelpContext = AHelpContext;
                Form.NameEdit.Text = AName;
                Form.FinancialYearCheckBox.Checked = AConnectedToFinancialYear;
                if (Form.ShowModal() != TModalResult.mrOk)
                    return false;
                AName = Form.NameEdit.Text;
                AConnectedToFinancialYear = Form.FinancialYearCheckBox.Checked;
                return true;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
