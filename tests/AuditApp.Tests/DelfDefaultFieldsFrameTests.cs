/*
 * Tests the default-fields frame against a host held in the test class: FSaved keeps the last XML
 * the frame wrote through OnSetDefaultFields, and OnGetDefaultFields loads it back. xUnit makes a
 * new class instance per test, so each test starts with nothing saved. WithDialog answers the
 * modal select dialog when it becomes the active form. The tests add and edit values, cancel the
 * dialog, and map an attribute address through the address frame.
 */
using System;
using Borland.Vcl;
using DcCyveviaAddressUnit;
using DelfDefaultFieldsFrameUnit;
using DelfDefaultFieldValueUnit;
using SelectDefaultFieldFormUnit;
using Xunit;
using Forms = Borland.Vcl.Units.Forms;
using Xml = DelfDefaultFieldsXmlUnit.Units.DelfDefaultFieldsXmlUnit;

namespace AuditApp.Tests
{
    public class DelfDefaultFieldsFrameTests
    {
        // The host keeps the form's default field values as default-fields XML; the frame reads and writes them through its events.
        byte[] FSaved = new byte[0];
        /// <summary>
        /// Counts calls of OnSetDefaultFields, which tells whether an OK or a cancel reached the
        /// host.
        /// </summary>
        int FSaves;

        TDelfDefaultFieldsFrame NewFrame()
        {
            TDelfDefaultFieldsFrame Frame = new TDelfDefaultFieldsFrame(null);
            Frame.OnGetDefaultFields += List =>
            {
                // Nothing saved yet: the list is left as given, so the frame starts with no
                // values.
                if (FSaved.Length == 0)
                    return;
                TMemoryStream S = new TMemoryStream();
                S.Write(FSaved, 0, FSaved.Length);
                S.Position = 0;
                Xml.LoadDefaultFields(S).DefaultFieldsList.GetFldList(List);
            };
            Frame.OnSetDefaultFields += List =>
            {
                DelfDefaultFieldsXmlUnit.IXMLDefaultFields Doc = Xml.NewDefaultFields();
                Doc.DefaultFieldsList.SetFldList(List);
                TMemoryStream S = new TMemoryStream();
                Xml.SaveDefaultFields(Doc, S);
                // The array is sized to the whole stream and replaces the previous save; the
                // stream is rewound before reading it out.
                FSaved = new byte[S.Size];
                S.Position = 0;
                S.Read(FSaved, 0, FSaved.Length);
                FSaves++;
            };
            return Frame;
        }

        /// <summary>Runs Run; when the default field dialog shows, Act plays the user on it.</summary>
        static void WithDialog(Action<TSelectDefaultFieldForm> Act, Action Run)
        {
            // OnActiveFormChange fires for every form that becomes active, so the handler checks
            // the type; Act runs while the call made by Run is still showing the dialog.
            TNotifyEvent Handler = delegate
            {
                TSelectDefaultFieldForm Form = Forms.Screen.ActiveForm as TSelectDefaultFieldForm;
                if (Form != null)
                    Act(Form);
            };
            Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                Run();
            }
            finally
            {
                // The handler is removed even if Run throws, so a later test does not answer
                // dialogs with this Act.
                Forms.Screen.OnActiveFormChange -= Handler;
            }
        }

        [Fact]
        public void Default_field_values_are_added_and_edited_in_the_frame_and_saved()
        {
            TDelfDefaultFieldsFrame Frame = NewFrame();
            Frame.FillDefaultFieldsList();
            // An empty list still shows two rows: the header, with "Field" in its first cell, and
            // one more.
            Assert.Equal(2, Frame.DefaultFieldsStringGrid.RowCount);
            Assert.Equal("Field", Frame.DefaultFieldsStringGrid.get_Cells(0, 0));

            string ShownForm = null;
            bool InstanceEditable = true;
            WithDialog(Form =>
            {
                // Records what the dialog shows before changing it: the form id comes from the
                // value given to AddField, and the instance box is expected to be disabled.
                ShownForm = Form.DcCyveviaAddressFrame.FormEdit.Text;
                InstanceEditable = Form.DcCyveviaAddressFrame.InstanceEdit.Enabled;
                Form.DcCyveviaAddressFrame.PageEdit.Text = "1";
                Form.DcCyveviaAddressFrame.FieldEdit.Text = "4";
                Form.DcCyveviaAddressFrame.FieldAttributeEdit.Text = "value";
                Form.ValueMemo.Text = "17";
                Form.OKButton.Click();
            }, () => Frame.AddField(new TDelfDefaultFieldValue("10")));
            Assert.Equal("10", ShownForm);
            Assert.False(InstanceEditable);
            Assert.Equal(1, FSaves);
            // Adding one value to an empty list keeps the row count at 2, the new value taking the
            // blank row with its value in column 1.
            Assert.Equal(2, Frame.DefaultFieldsStringGrid.RowCount);
            Assert.Equal("17", Frame.DefaultFieldsStringGrid.get_Cells(1, 1));

            // A double click on the row edits that value; the address read back from the XML is shown in the dialog.
            Frame.DefaultFieldsStringGrid.Row = 1;
            string ShownField = null;
            WithDialog(Form =>
            {
                ShownField = Form.DcCyveviaAddressFrame.FieldEdit.Text;
                Form.ValueMemo.Text = "18";
                Form.DcCyveviaAddressFrame.RowEdit.Text = "2";
                Form.OKButton.Click();
            }, () => Frame.DefaultFieldsStringGrid.OnDblClick(Frame.DefaultFieldsStringGrid));
            Assert.Equal("4", ShownField);
            // The edit reaches the host as a second save and replaces the value instead of adding
            // one, as the count of 1 below shows.
            Assert.Equal(2, FSaves);

            TDelfDefaultFieldValueList List = new TDelfDefaultFieldValueList();
            Frame.get_OnGetDefaultFields()(List);
            Assert.Equal(1, List.Count);
            Assert.Equal("18", List[0].Value);
            TDcCyveviaAddress A = (TDcCyveviaAddress)List[0].Address.GetAsObject();
            Assert.Equal("10", A.Form);
            Assert.Equal(1, A.Page);
            Assert.Equal(4, A.Field);
            Assert.Equal("value", A.FieldAttribute);
            // Filling RowEdit in the dialog made the address point at row 2.
            Assert.Equal(TDcRowStatus.dcrsUseRow, A.RowStatus);
            Assert.Equal(2, A.Row);
        }

        [Fact]
        public void A_cancelled_dialog_saves_nothing_and_the_header_row_is_not_edited()
        {
            TDelfDefaultFieldsFrame Frame = NewFrame();
            WithDialog(Form =>
            {
                Form.ValueMemo.Text = "1";
                Form.CancelButton.Click();
            }, () => Frame.AddField(new TDelfDefaultFieldValue("10")));
            // Cancel leaves the host unsaved; the value typed before cancelling is dropped.
            Assert.Equal(0, FSaves);

            WithDialog(Form => Form.OKButton.Click(), () => Frame.AddField(new TDelfDefaultFieldValue("10")));
            Assert.Equal(1, FSaves);
            bool Shown = false;
            // Row 0 is the header, so EditField must neither show the dialog nor save.
            Frame.DefaultFieldsStringGrid.Row = 0;
            WithDialog(Form => { Shown = true; Form.OKButton.Click(); }, () => Frame.EditField());
            Assert.False(Shown);
            Assert.Equal(1, FSaves);
        }

        [Fact]
        public void An_attribute_address_keeps_no_field_and_is_shown_back_as_an_attribute()
        {
            TDcCyveviaAddress Given = new TDcCyveviaAddress();
            Given.Form = "3";
            Given.Page = 2;
            Given.ValueStatus = TDcValueStatus.dcvsAttribute;
            Given.Attribute = "Title";
            DcCyveviaAddressFrameUnit.TDcCyveviaAddressFrame Frame = new DcCyveviaAddressFrameUnit.TDcCyveviaAddressFrame(null);
            // With true as the second argument the instance box is expected enabled, unlike in the
            // select dialog above.
            Frame.Init(Given, true);
            Assert.Equal("", Frame.FieldEdit.Text);
            Assert.True(Frame.InstanceEdit.Enabled);
            // Typing a field number into an attribute address is ignored on read-back: Field stays
            // -1 and the value status stays attribute.
            Frame.FieldEdit.Text = "7";
            TDcCyveviaAddress Back = (TDcCyveviaAddress)Frame.Address.GetAsObject();
            Assert.Equal(TDcValueStatus.dcvsAttribute, Back.ValueStatus);
            Assert.Equal("Title", Back.Attribute);
            Assert.Equal(-1, Back.Field);
            Assert.Equal(TDcInstanceStatus.dcisFirstInstance, Back.InstanceStatus);
        }
    }
}
