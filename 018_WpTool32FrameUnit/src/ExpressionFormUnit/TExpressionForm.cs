using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using CyveviaReportExprEvalUnit;
using NjXMLAddressManagerUnit;

namespace ExpressionFormUnit
{
    /// <summary>
    /// Edits a report expression (a section's condition): its text, with fields added as [n] (the n-th of the expression's
    /// addresses, picked in the field dialog). OK takes the text when it is an expression of the report's language (or
    /// empty, when allowed); otherwise it says why and the dialog stays.
    /// </summary>
    [TUnitName("ExpressionFormUnit")]
    public class TExpressionForm : TForm
    {
        public TLabel ExpressionLabel;
        public TEdit ExpressionEdit;
        public TButton AddFieldButton;
        public TButton OkButton;
        public TButton CancelButton;
        internal TCyveviaReportExprEval FExpression;
        internal bool FAllowEmpty;

        public TExpressionForm(Component AOwner) : base(AOwner)
        {
        }

        internal void InitForm(TCyveviaReportExprEval aExpression, bool aAllowEmpty, bool aReadOnly)
        {
            FExpression = aExpression;
            FAllowEmpty = aAllowEmpty;
            ExpressionEdit.Text = aExpression.Expr;
            ExpressionEdit.ReadOnly = aReadOnly;
            AddFieldButton.Enabled = !aReadOnly;
        }

        /// <summary>The field picked is added to the expression's addresses; its [n] replaces the text selected.</summary>
        public void AddFieldButtonClick(object Sender)
        {
            string Value = "";
            if (SectionFieldFormUnit.Units.SectionFieldFormUnit.ShowSectionField(ref Value))
            {
                FExpression.Addresses.Add(new TXMLAddress(Value).CaAddress);
                ExpressionEdit.SelText = "[" + (FExpression.Addresses.Count - 1) + "]";
            }
        }

        public void OkButtonClick(object Sender)
        {
            string Text = ExpressionEdit.Text.Trim();
            if (Text == "" && !FAllowEmpty)
            {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, "Uttrycket är tomt.", "", "");
                return;
            }
            try
            {
                FExpression.Expr = Text;
            }
            catch (EConvertError E)
            {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, E.Message, "", "");
                return;
            }
            ModalResult = TModalResult.mrOk;
        }

        /// <summary>
        /// True when the user confirms an expression (aExpression then holds its text and the fields added); on cancel the
        /// expression is as it was.
        /// </summary>
        public static bool ShowDialog(TCyveviaReportExprEval aExpression, bool aAllowEmpty, bool aReadOnly)
        {
            int AddressCount = aExpression.Addresses.Count;
            TExpressionForm Form = new TExpressionForm(null);
            try
            {
                Form.InitForm(aExpression, aAllowEmpty, aReadOnly);
                bool Result = Form.ShowModal() == TModalResult.mrOk;
                if (!Result)
                    aExpression.Addresses.RemoveRange(AddressCount, aExpression.Addresses.Count - AddressCount);
                return Result;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}

namespace ExpressionFormUnit.Units
{
    [TUnitName("ExpressionFormUnit")]
    public sealed class ExpressionFormUnit
    {
    }
}
