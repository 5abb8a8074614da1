/*
 * Tests the dialog that picks a user field type, using the field manager singleton loaded with two
 * fields: Name with address name, and Org no with address ssn. Each test builds user-field data
 * whose address is a cyvevia address and runs Execute while a handler on the active-form change
 * plays the user on the dialog. It then inspects the data: a confirmed pick replaces the address
 * and display text, while cancel or an empty pick leaves it alone. The last test checks how a
 * field decides which data it handles.
 */
using System;
using Borland.Vcl;
using CyveviaAddressInterfaceUnit;
using NaCyveviaAddressUnit;
using NjXMLAddressManagerUnit;
using PelviZo;
using SelectUserFieldFormUnit;
using UserFieldManagerUnit;
using UserFieldUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class SelectUserFieldFormTests : IDisposable
    {
        /// <summary>
        /// GetInstance returns shared state, so the fields are cleared both before and after each
        /// test, keeping tests from seeing each other's fields.
        /// </summary>
        readonly TUserFieldManager Manager = TUserFieldManager.GetInstance();

        public SelectUserFieldFormTests()
        {
            Manager.ClearFields();
            // The arguments are the list text, the description shown in the label and the address
            // the field writes, as the first test's asserts show.
            Manager.AddField(new TNaFieldItem("Name", "The customer's name", "name"));
            Manager.AddField(new TNaFieldItem("Org no", "The customer's organisation number", "ssn"));
        }

        public void Dispose()
        {
            Manager.ClearFields();
        }

        /// <summary>
        /// Wraps a cyvevia address string in akCA data, the shape a TNaFieldItem claims.
        /// </summary>
        static TUserFieldData NaData(string aAddress)
        {
            TUserFieldData data = new TUserFieldData();
            data.Address = new TXMLAddress("");
            data.Address.Kind = TXMLAddressKind.akCA;
            data.Address.CaAddress = new TNaCyveviaAddress(aAddress);
            return data;
        }

        /// <summary>
        /// Reads the address string back; the cast holds because these tests only put
        /// TNaCyveviaAddress values in.
        /// </summary>
        static string NaAddressOf(TUserFieldData aData)
        {
            return ((TNaCyveviaAddress)aData.Address.CaAddress.GetAsObject()).Address;
        }

        /// <summary>Runs Execute; while the form is shown, Act plays the user on it.</summary>
        static bool Execute(TUserFieldData aData, bool aNewField, Action<TSelectUserFieldForm> Act)
        {
            // Runs on each change of the active form but calls Act only for the select dialog; Act
            // must set ModalResult, or the modal dialog stays open.
            TNotifyEvent Handler = delegate
            {
                TSelectUserFieldForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm as TSelectUserFieldForm;
                if (Form != null)
                    Act(Form);
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                return TSelectUserFieldForm.Execute(new TMEPStorageUnit(), aData, aNewField);
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }
        }

        [Fact]
        public void TheUserPicksAnotherFieldTypeAndGetsItsDefaultAddressWithTheTextTyped()
        {
            TUserFieldData data = NaData("ssn");
            data.DisplayText = "Org";
            int shownIndex = -2;
            string shownText = null, shownDescription = null;
            bool ok = Execute(data, false, Form =>
            {
                shownIndex = Form.FieldListBox.ItemIndex;
                shownText = Form.DescriptionEdit.Text;
                shownDescription = Form.DescriptionLabel.Caption;
                Form.FieldListBox.ItemIndex = Form.FieldListBox.Items.IndexOf("Name");
                Form.FieldListBoxClick(Form.FieldListBox);
                Form.DescriptionEdit.Text = "Customer";
                Form.ModalResult = TModalResult.mrOk;
            });
            Assert.True(ok);
            // On opening, the list selects the field that handles the ssn address, the edit shows
            // DisplayText and the label shows that field's description.
            Assert.Equal(Manager.GetFieldIndex(NaData("ssn")), shownIndex);
            Assert.Equal("Org", shownText);
            Assert.Equal("The customer's organisation number", shownDescription);
            // Picking Name gave the data that field's address, name, while DisplayText took the
            // typed Customer.
            Assert.Equal("name", NaAddressOf(data));
            Assert.Equal("Customer", data.DisplayText);
        }

        [Fact]
        public void CancelOrNoFieldTypeChosenLeavesTheDataAsItWas()
        {
            TUserFieldData data = NaData("ssn");
            Assert.False(Execute(data, false, Form =>
            {
                Form.FieldListBox.ItemIndex = 0;
                Form.FieldListBoxClick(Form.FieldListBox);
                // The click at index 0 already chose a field, but cancel discards it.
                Form.ModalResult = TModalResult.mrCancel;
            }));
            Assert.Equal("ssn", NaAddressOf(data));
            int shownIndex = -2;
            // With aNewField true the list opens with nothing selected (-1), and OK without a
            // choice makes Execute return false.
            Assert.False(Execute(data, true, Form =>
            {
                shownIndex = Form.FieldListBox.ItemIndex;
                Form.ModalResult = TModalResult.mrOk;
            }));
            Assert.Equal(-1, shownIndex);
            Assert.Equal("ssn", NaAddressOf(data));
        }

        [Fact]
        public void ANaFieldClaimsOnlyCyveviaAddressesOfItsOwnNameExactly()
        {
            TNaFieldItem field = new TNaFieldItem("Name", "", "name");
            Assert.True(field.HandlesData(NaData("name")));
            // Matching is case-sensitive: Name is not name.
            Assert.False(field.HandlesData(NaData("Name")));
            TUserFieldData other = NaData("name");
            other.Address.Kind = TXMLAddressKind.xakAddressWithCondition;
            // The same address string with another address kind is not claimed, nor is data with
            // no address set.
            Assert.False(field.HandlesData(other));
            Assert.False(field.HandlesData(new TUserFieldData()));
        }
    }
}
