/*
 * Builds the select-accounts dialog in code and runs it modally. Execute fills the frame from
 * Data, shows the form, and copies the frame's choice back into Data only when the user closes it
 * with OK. The form is freed on every path, exceptions included.
 */
using AccountsManagerInterfaceUnit;
using AccountsManagerUIInterfaceUnit;
using Borland.Vcl;
using SelectAccountsFrameUnit;

namespace SelectAccountsFormUnit
{
    /// <summary>The dialog of the select-accounts frame, with OK and Cancel.</summary>
    public partial class TSelectAccountsForm
    {
        public TSelectAccountsFrame SelectAccountsFrame;
        public TPanel ButtonPanel;
        public TButton OKButton;
        public TButton CancelButton;

        public TSelectAccountsForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            ButtonPanel = new TPanel(this);
            ButtonPanel.Parent = this;
            // The panel is docked to the bottom before the frame takes the client area, so the
            // frame fills what the panel leaves.
            ButtonPanel.Align = TAlign.alBottom;
            OKButton = new TButton(this);
            OKButton.Parent = ButtonPanel;
            OKButton.Caption = "OK";
            // Setting ModalResult makes a click close the modal form with mrOk, with no handler
            // needed.
            OKButton.ModalResult = TModalResult.mrOk;
            CancelButton = new TButton(this);
            CancelButton.Parent = ButtonPanel;
            CancelButton.Caption = "Avbryt";
            CancelButton.ModalResult = TModalResult.mrCancel;
            SelectAccountsFrame = new TSelectAccountsFrame(this);
            SelectAccountsFrame.Parent = this;
            SelectAccountsFrame.Align = TAlign.alClient;
        }

        /// <summary>Lets the user choose accounts (or an interval) as Data asks; on OK Data holds the choice (true).</summary>
        public static bool Execute(IAccountsManager AM, IChartOfAccounts COA, TSelectAccountsFrame.TData Data)
        {
            TSelectAccountsForm Form = new TSelectAccountsForm(null);
            try
            {
                Form.SelectAccountsFrame.Init(AM, COA, Data);
                // On Cancel, or any result other than mrOk, GetData is skipped and Data keeps what
                // it held.
                if (Form.ShowModal() != TModalResult.mrOk)
                    return false;
                Form.SelectAccountsFrame.GetData(Data);
                return true;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
