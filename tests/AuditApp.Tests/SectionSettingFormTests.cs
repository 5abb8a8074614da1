/*
 * Drives the section settings dialog from xUnit by hooking the screen's active-form change, so the
 * handler plays the user on whichever dialog becomes active: first the section dialog, then the
 * expression dialog it opens. The test checks three things about a stored condition. It is shown
 * with its field address replaced by an indexed placeholder, a malformed expression is refused
 * with one error message, and the accepted text is mapped back to the stored address. Messages go
 * to a recorder that each test instance installs and removes on Dispose.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using ExpressionFormUnit;
using NaCyveviaAddressUnit;
using NjXMLAddressManagerUnit;
using SectionSettingFormUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>A template section's condition, edited in the section dialog through the report expression dialog.</summary>
    public class SectionSettingFormTests : IDisposable
    {
        /// <summary>
        /// Records the text of every error message so a test can count them; any question asked
        /// fails the test through the exception.
        /// </summary>
        class MessageRecorder : CYVEVIAMessagesUnit.Interface.IMEPMessages
        {
            public readonly List<string> Shown = new List<string>();

            public void ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details)
            {
                Shown.Add(Text);
            }

            public CYVEVIAMessagesUnit.TAskMsgResult AskMsg(int HelpId, string Text, CYVEVIAMessagesUnit.TAskMsgBtn Buttons, string Action)
            {
                throw new NotSupportedException();
            }
        }

        readonly MessageRecorder Messages = new MessageRecorder();

        public SectionSettingFormTests()
        {
            // The recorder replaces the global message interface, and xUnit builds a fresh
            // instance per test, so each test starts with an empty list.
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(Messages);
        }

        public void Dispose()
        {
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(null);
        }

        /// <summary>A field's address as a section stores it (the address of the customer's named value).</summary>
        static string Field(string aName)
        {
            // The address text built here is what the dialog shows as [0] and what it must write
            // back after editing.
            TXMLAddress Address = new TXMLAddress();
            Address.Kind = TXMLAddressKind.akCA;
            Address.CaAddress = new TNaCyveviaAddress(aName);
            return Address.ToString();
        }

        [Fact]
        public void TheConditionIsShownAsAnExpression_EditedInTheExpressionDialog_AndStoredWithItsAddress()
        {
            string Condition = Field("profit") + " > 0";
            string Loop = "";
            bool AnythingInFields = false, Pagebreak = true;
            XbrlValueDefinitionUnit.TXbrlValueDefinitionList ValueDefs = null;
            XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList TupleDefs = null;
            XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList HiddenFields = null;
            string Shown = null;
            bool Refused = false;
            // Runs on each change of the active form and branches on which dialog is active.
            // Button1 opens the expression dialog modally, so that branch runs while Button1Click
            // is still on the stack.
            TNotifyEvent Handler = delegate
            {
                TExpressionForm Expression = Borland.Vcl.Units.Forms.Screen.ActiveForm as TExpressionForm;
                if (Expression != null)
                {
                    // a text that is no expression is refused and the dialog stays
                    Expression.ExpressionEdit.Text = "[0] >";
                    // Clicking OK on the malformed text must leave ModalResult other than mrOk,
                    // which Refused captures; the valid text then closes the dialog.
                    Expression.OkButtonClick(Expression.OkButton);
                    Refused = Expression.ModalResult != TModalResult.mrOk;
                    Expression.ExpressionEdit.Text = "[0] > 1000";
                    Expression.OkButtonClick(Expression.OkButton);
                    return;
                }
                TSectionSettingForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm as TSectionSettingForm;
                if (Form == null)
                    return;
                // Read before Button1 is clicked, so Shown holds the text as first displayed, with
                // the address replaced by [0].
                Shown = Form.ConditionEdit.Text;
                Form.Button1Click(Form.Button1);
                Form.AnythingInFieldsCheckBox.Checked = true;
                Form.ModalResult = TModalResult.mrOk;
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                // Execute shows the section dialog modally and returns true here because the
                // handler sets mrOk; the ref arguments carry the edited values back.
                Assert.True(TSectionSettingForm.Execute(null, ref ValueDefs, null, ref TupleDefs, ref HiddenFields, default(XbrlPackageTypes.TXbrlValueHideOptions), ref AnythingInFields, ref Condition, ref Loop, ref Pagebreak));
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }

            Assert.Equal("[0] > 0", Shown);
            Assert.True(Refused);
            // The refused text produced exactly one error message, and nothing else reported any.
            Assert.Single(Messages.Shown);
            // [0] > 1000 comes back with [0] replaced by the original profit address.
            Assert.Equal(Field("profit") + " > 1000", Condition);
            Assert.True(AnythingInFields);
            // without XBRL definitions the section keeps none
            Assert.Null(ValueDefs);
            Assert.Null(HiddenFields);
        }
    }
}
