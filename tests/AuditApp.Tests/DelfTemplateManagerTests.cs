/*
 * Checks Delf form templates and their helpers against a package built in the constructor: form
 * "1" (B1) with page sid1, fields f1 (int) and f2 (string), an endless table E1 with field f4, and
 * a page attribute ExcludedTemplateFields. Tests work in separate root ids from 1 to 9, so forms
 * made by one test never meet another's, and each test instance gets its own temp folder. Value
 * and NewForm build required addresses and new form instances, and SaveTemplate saves through the
 * manager singleton and returns the one .dft file written. Beyond save and load, the tests cover
 * encoded-list parsing, address lookups that miss, instance numbering, default field values
 * round-tripped through XML, an unknown address factory, and the template frame's grouped list.
 */
using System;
using System.IO;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;
using DelfAttributesUnit;
using DelfEncodedUnit;
using DelfFormsUnit;
using DelfTemplateManagerUnit;
using Xunit;
using DelfType = Cyvevia.Engines.Delf.Base.Type;
using Path = System.IO.Path;

namespace AuditApp.Tests
{
    /// <summary>Form templates: the locked values of a form instance saved to a template file and loaded into a form again.</summary>
    public class DelfTemplateManagerTests : IDisposable
    {
        /// <summary>
        /// The package name every address and form call here uses; loaded in the constructor,
        /// unloaded in Dispose.
        /// </summary>
        const string Pkg = "TemplatePkg";
        /// <summary>
        /// A new GUID folder per test instance; SaveTemplate's single-file check only holds because
        /// no other test writes here.
        /// </summary>
        readonly string FDir;

        public DelfTemplateManagerTests()
        {
            // Form B1 (form id "1"): page sid1 with fields f1 (int), f2 (string) and an endless table E1 with field f4;
            // the page's ExcludedTemplateFields lists the fields left out of templates.
            DomKnow Engine = new DomKnow(Pkg);
            // The page's ExcludedTemplateFields holds an encoded list of field numbers; a test
            // sets it to "[1]" to leave f1 out of a template.
            Form F = new Form("B1", 5);
            int Page = F.add(new Group("sid1", Group.TagPage));
            F.add(new Attr("ExcludedTemplateFields", DelfType.typeString), Page);
            int F1 = F.add(new Group("f1", Group.TagField), Page);
            F.add(new Attr("value", DelfType.typeInt), F1);
            int F2 = F.add(new Group("f2", Group.TagField), Page);
            F.add(new Attr("value", DelfType.typeString), F2);
            int E1 = F.add(new Group("E1", Group.TagEndless), Page);
            int F4 = F.add(new Group("f4", Group.TagField), E1);
            F.add(new Attr("value", DelfType.typeString), F4);
            // The endless table carries an integer row-count attribute alongside its field group.
            F.add(new Attr(Form.RowCountName, DelfType.typeInt), E1);
            Engine.addForm(F);
            // Must come before any form, address or template call that names Pkg.
            EngineApi.LoadPackage(Engine);
            FDir = Path.Combine(Path.GetTempPath(), "delftpl" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(FDir);
        }

        public void Dispose()
        {
            EngineApi.UnloadPackage(Pkg);
            Directory.Delete(FDir, true);
        }

        /// <summary>
        /// Page fields use row -1 and an empty endless name; a table cell passes its row and "E1".
        /// The last argument true makes a missing address throw rather than give null, as the
        /// lookup test shows.
        /// </summary>
        static IDelfAddress Value(int Root, int Inst, string Field, int Row = -1, string Endless = "")
        {
            return TDelfAddressFactory.New(Pkg, Root, "1", Inst, "sid1", "", Endless, Row, Field, "value", true);
        }

        /// <summary>
        /// CreateForm returns false when the instance already exists, so this asserts a fresh
        /// instance and returns its address through the ref parameter.
        /// </summary>
        static IDelfAddress NewForm(int Root, int Inst)
        {
            IDelfAddress Addr = null;
            Assert.True(TDelfForms.CreateForm(Pkg, Root, "1", Inst, ref Addr));
            return Addr;
        }

        /// <summary>
        /// The manager chooses the file name, so the file is found by listing *.dft; Assert.Single
        /// fails if the test saved more than once into FDir.
        /// </summary>
        string SaveTemplate(IDelfAddress Form)
        {
            TDelfTemplateManager.GetInstance(TDelfTemplateManagerClass.Instance).SaveTemplate(FDir, "Mine", "5.2", Pkg, Form);
            string[] Files = Directory.GetFiles(FDir, "*.dft");
            Assert.Single(Files);
            return Files[0];
        }

        [Fact]
        public void A_form_saved_as_template_is_loaded_into_another_root()
        {
            // f2 is set to nothing, an explicit empty state, and E1 gets two rows, so the load
            // must carry both states and table rows.
            IDelfAddress Form = NewForm(1, 0);
            TDelfAttributes.SetIntAttribute(Value(1, 0, "f1"), 42);
            TDelfAttributes.SetNothing(Value(1, 0, "f2"));
            TDelfAttributes.SetStringAttribute(Value(1, 0, "f4", 0, "E1"), "first");
            TDelfAttributes.SetStringAttribute(Value(1, 0, "f4", 1, "E1"), "second");
            string File = SaveTemplate(Form);

            // Without a callback the template's form goes into root 2 as instance 0, the same
            // instance it was saved from.
            TDelfTemplateManager.GetInstance(TDelfTemplateManagerClass.Instance).LoadTemplate(File, 2, Pkg);

            Assert.True(TDelfForms.FormExists(Pkg, 2, "1", 0));
            Assert.Equal(42, TDelfAttributes.GetIntAttribute(Value(2, 0, "f1")));
            // The nothing state of f2 survives the round trip, not only the filled values.
            Assert.True(TDelfAttributes.IsNothing(Value(2, 0, "f2")));
            Assert.Equal("first", TDelfAttributes.GetEncodedAttribute(Value(2, 0, "f4", 0, "E1")));
            Assert.Equal("second", TDelfAttributes.GetEncodedAttribute(Value(2, 0, "f4", 1, "E1")));
        }

        [Fact]
        public void Only_locked_values_of_fields_not_excluded_go_into_the_template()
        {
            // f1's value is left locked but f1 is excluded, while f2's lock is cleared, so neither
            // qualifies for the template.
            IDelfAddress Form = NewForm(3, 0);
            TDelfAttributes.SetIntAttribute(Value(3, 0, "f1"), 7);
            TDelfAttributes.SetStringAttribute(Value(3, 0, "f2"), "computed");
            TDelfAttributes.SetLock(Value(3, 0, "f2"), false);
            // This overload addresses a page attribute (page 1) rather than a field; "[1]" lists
            // field number 1, which is f1.
            TDelfAttributes.SetEncodedAttribute(TDelfAddressFactory.New(Pkg, 3, "1", 0, 1, "ExcludedTemplateFields", true), "[1]");
            string File = SaveTemplate(Form);

            TDelfTemplateManager.GetInstance(TDelfTemplateManagerClass.Instance).LoadTemplate(File, 4, Pkg);

            // Nothing was saved (f1 excluded, f2 not locked), so no form is made in root 4.
            Assert.False(TDelfForms.FormExists(Pkg, 4, "1", 0));
        }

        [Fact]
        public void The_load_callback_decides_per_form_new_instance_or_ignore()
        {
            IDelfAddress Form = NewForm(5, 0);
            TDelfAttributes.SetIntAttribute(Value(5, 0, "f1"), 9);
            string File = SaveTemplate(Form);
            TDelfTemplateManager Manager = TDelfTemplateManager.GetInstance(TDelfTemplateManagerClass.Instance);

            // The lambda reads Answer when it runs, so changing Answer between loads changes the
            // option the callback hands back for the form.
            TDelfTemplateManager.TLoadOption Answer = TDelfTemplateManager.TLoadOption.loNew;
            TDelfTemplateManager.TLoadCallback Callback = (object Sender, ref DcCyveviaAddressUnit.TDcCyveviaAddress Dc, ref TDelfTemplateManager.TLoadOption Option) => Option = Answer;
            // loNew with instance 0 already in root 5 puts the template's values into a new
            // instance, here 1.
            Manager.LoadTemplate(File, 5, Pkg, Callback);
            Assert.Equal(9, TDelfAttributes.GetIntAttribute(Value(5, 1, "f1")));

            Answer = TDelfTemplateManager.TLoadOption.loIgnore;
            // loIgnore skips the form, so no further instance, 2, appears.
            Manager.LoadTemplate(File, 5, Pkg, Callback);
            Assert.False(TDelfForms.FormExists(Pkg, 5, "1", 2));

            // Before replacing, f1 is changed and f2 given a value the template lacks; after
            // loReplace f1 is 9 again and f2 has no attribute at all, so replace clears the
            // instance instead of merging into it.
            Answer = TDelfTemplateManager.TLoadOption.loReplace;
            TDelfAttributes.SetIntAttribute(Value(5, 0, "f1"), 1);
            TDelfAttributes.SetStringAttribute(Value(5, 0, "f2"), "gone");
            Manager.LoadTemplate(File, 5, Pkg, Callback);
            Assert.Equal(9, TDelfAttributes.GetIntAttribute(Value(5, 0, "f1")));
            Assert.False(TDelfAttributes.HasAttribute(Value(5, 0, "f2")));
        }

        [Fact]
        public void Encoded_lists_are_split_outside_quotes_and_brackets()
        {
            // Commas split items only outside quotes and brackets: the doubled quotes inside a
            // quoted item become one quote, the quotes and the << >> marks are stripped, and the
            // nested [1,2] stays one item.
            Borland.Vcl.TStringList L = TEncodedParser.ParseAsStringList("[\"a,b\", \"say \"\"hi\"\"\",<<2024-01-31>>,[1,2]]", true, true);
            Assert.Equal(new[] { "a,b", "say \"hi\"", "2024-01-31", "[1,2]" }, new[] { L[0], L[1], L[2], L[3] });
            // An empty bracket list gives no items, and with both flags false a quoted string is
            // returned with its quotes.
            Assert.Equal(0, TEncodedParser.ParseAsStringList("[]", true, false).Count);
            Assert.Equal("\"x\"", TEncodedParser.ParseAsStringList("\"x\"", false, false)[0]);
        }

        [Fact]
        public void A_missing_address_is_null_or_an_error_when_it_must_exist()
        {
            // Root 6 has only instance 0 of form "1", so field f9 and instance 1 are both missing.
            NewForm(6, 0);
            // A required false lookup of a missing field or instance gives null, and the same
            // lookup with true throws; extending an existing address with a missing attribute also
            // gives null when not required.
            Assert.Null(TDelfAddressFactory.New(Pkg, 6, "1", 0, "sid1", "", "", -1, "f9", "value", false));
            Assert.Null(TDelfAddressFactory.New(Pkg, 6, "1", 1, "", "", "", -1, "", "", false));
            Assert.Throws<InvalidOperationException>(() => TDelfAddressFactory.New(Pkg, 6, "1", 0, "sid1", "", "", -1, "f9", "value", true));
            Assert.Null(Value(6, 0, "f1").NewExtendWithAttribute("nothere", false));
        }

        [Fact]
        public void Forms_are_created_numbered_and_deleted_by_instance()
        {
            // With instances 0 and 2 made, the lowest free instance is 1, and creating 2 again
            // fails.
            NewForm(7, 0);
            NewForm(7, 2);
            Assert.Equal(1, TDelfForms.NextFreeInstance(Pkg, 7, "1"));
            Assert.False(TDelfForms.CreateForm(Pkg, 7, "1", 2));
            TDelfAttributes.SetIntAttribute(Value(7, 2, "f1"), 5);
            // Renumbering 2 to 4 moves its values with it; min and max then span 0 to 4, and an
            // unknown form id has no free instance (-1).
            Assert.True(TDelfForms.RenumberInstance(Pkg, 7, "1", 2, 4));
            Assert.Equal(5, TDelfAttributes.GetIntAttribute(Value(7, 4, "f1")));
            Assert.Equal(0, TDelfForms.MinInstance(Pkg, 7, "1"));
            Assert.Equal(4, TDelfForms.MaxInstance(Pkg, 7, "1"));
            Assert.True(TDelfForms.DeleteForm(Pkg, 7, "1", 4));
            Assert.False(TDelfForms.FormExists(Pkg, 7, "1", 4));
            Assert.Equal(-1, TDelfForms.NextFreeInstance(Pkg, 7, "x"));
        }
        /// <summary>
        /// The field number comes from the name after its first character, so "f9" gives field 9;
        /// the address object behind Result.Address is changed in place through GetAsObject.
        /// </summary>
        static DelfDefaultFieldValueUnit.TDelfDefaultFieldValue DefaultValue(string Field, string Value)
        {
            DelfDefaultFieldValueUnit.TDelfDefaultFieldValue Result = new DelfDefaultFieldValueUnit.TDelfDefaultFieldValue("1");
            DcCyveviaAddressUnit.TDcCyveviaAddress Dc = (DcCyveviaAddressUnit.TDcCyveviaAddress)Result.Address.GetAsObject();
            Dc.Page = 1;
            Dc.Field = int.Parse(Field.Substring(1));
            Dc.FieldAttribute = "value";
            Result.Value = Value;
            return Result;
        }

        [Fact]
        public void Default_field_values_are_kept_in_xml_and_set_into_a_form()
        {
            // Two default values are written to XML in a memory stream and read into a new list.
            DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList List = new DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList();
            List.Add(DefaultValue("f1", "17"));
            List.Add(DefaultValue("f2", "text"));
            DelfDefaultFieldsXmlUnit.IXMLDefaultFields Doc = DelfDefaultFieldsXmlUnit.Units.DelfDefaultFieldsXmlUnit.NewDefaultFields();
            Doc.DefaultFieldsList.SetFldList(List);
            Borland.Vcl.TMemoryStream S = new Borland.Vcl.TMemoryStream();
            DelfDefaultFieldsXmlUnit.Units.DelfDefaultFieldsXmlUnit.SaveDefaultFields(Doc, S);
            // Saving leaves the stream at its end; rewinding lets LoadDefaultFields read what was
            // written.
            S.Position = 0;
            DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList Back = new DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList();
            DelfDefaultFieldsXmlUnit.Units.DelfDefaultFieldsXmlUnit.LoadDefaultFields(S).DefaultFieldsList.GetFldList(Back);
            Assert.Equal(2, Back.Count);

            // Instance 1 of root 8, with f2 given a value first so that f2 holds a locked value.
            NewForm(8, 1);
            TDelfAttributes.SetStringAttribute(Value(8, 1, "f2"), "typed");
            // The text "17" is set into the int field f1, while the locked f2 is left alone
            // because true asks not to overwrite locked values.
            Back[0].SetValue(Pkg, 8, 1, true);
            Back[1].SetValue(Pkg, 8, 1, true);
            Assert.Equal(17, TDelfAttributes.GetIntAttribute(Value(8, 1, "f1")));
            // A locked (typed) value is kept when DontSetIfLocked is asked for, replaced when not.
            Assert.Equal("typed", TDelfAttributes.GetEncodedAttribute(Value(8, 1, "f2")));
            Back[1].SetValue(Pkg, 8, 1, false);
            Assert.Equal("text", TDelfAttributes.GetEncodedAttribute(Value(8, 1, "f2")));

            // Field 9 is not on the form, so SetValue raises an exception whose message says the
            // field was not found.
            Exception E = Assert.ThrowsAny<Exception>(() => DefaultValue("f9", "1").SetValue(Pkg, 8, 1, false));
            Assert.Contains("Field not found", E.Message);
        }

        [Fact]
        public void An_address_of_an_unregistered_kind_cannot_be_read_back()
        {
            // A template with one form holding one field whose factory attribute names no
            // registered address kind; the address manager throws rather than return an address.
            DelfTemplateXmlUnit.IXMLDelfTemplateType T = DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit.NewDelfTemplate();
            DelfTemplateXmlUnit.IXMLDelfTemplateFieldType Field = T.FormList.Add().FieldList.Add();
            Field.SetAttribute("factory", "NOPE");
            Assert.Throws<InvalidOperationException>(() => CyveviaAddressManagerUnit.TCyveviaAddressManager.GetInstance().GetAddress(Field));
        }
        [Fact]
        public void The_template_frame_lists_saved_templates_grouped_by_name()
        {
            IDelfAddress Form = NewForm(9, 0);
            TDelfAttributes.SetIntAttribute(Value(9, 0, "f1"), 3);
            TDelfTemplateManager Manager = TDelfTemplateManager.GetInstance(TDelfTemplateManagerClass.Instance);
            // Two templates of one form, saved as Beta then Alpha, go into the same folder.
            Manager.SaveTemplate(FDir, "Beta", "5.2", Pkg, Form);
            Manager.SaveTemplate(FDir, "Alpha", "5.2", Pkg, Form);

            // Setting TemplateFilePath makes the frame read the folder's templates into its check
            // list box.
            DelfTemplateFrameUnit.TDelfTemplateFrame Frame = new DelfTemplateFrameUnit.TDelfTemplateFrame(null);
            Frame.CanEditTemplates = true;
            Frame.TemplateFilePath = FDir;
            Borland.Vcl.TCheckListBox Box = Frame.TemplatesCheckListBox;
            // One header per template name (the sort puts the templates by name), each followed by its template.
            Assert.Equal(new[] { "Alpha", "", "Beta", "" }, new[] { Box.Items[0], Box.Items[1], Box.Items[2], Box.Items[3] });
            Assert.True(Box.get_Header(0));
            // Only header items are flagged as headers; the empty item under each header is its
            // template.
            Assert.False(Box.get_Header(1));

            // The second save, Alpha, landed in Template2.dft, which Frame[0].Name confirms once
            // it is selected.
            string Second = Path.Combine(FDir, "Template2.dft");
            Assert.Equal(1, Frame.Select(Second));
            Assert.Equal(1, Frame.SelectedCount);
            Assert.Equal("Alpha", Frame[0].Name);
            // A path not among the listed templates gives -1.
            Assert.Equal(-1, Frame.Find(Path.Combine(FDir, "none.dft")));
            Frame.ClearSelection();
            Assert.Equal(0, Frame.SelectedCount);

            // With CanEditTemplates set, the delete button follows the frame's Enabled.
            Assert.True(Frame.TemplateDeleteButton.Enabled);
            Frame.Enabled = false;
            Assert.False(Frame.TemplateDeleteButton.Enabled);
        }

        [Fact]
        public void The_template_frame_keeps_the_templates_of_one_name_under_one_header()
        {
            // Kasse's two templates (descriptions A and C) with Bank's (B) between them by description.
            string[,] Templates = { { "Kasse", "A" }, { "Bank", "B" }, { "Kasse", "C" } };
            // Metadata-only template files of type delf-template, written straight through
            // TTemplateFile in create mode and freed to release each file.
            for (int I = 0; I < 3; I++)
            {
                TemplateFileUnit.TTemplateFile File = new TemplateFileUnit.TTemplateFile(Path.Combine(FDir, "T" + I + ".dft"), TemplateFileBaseUnit.TTemplateFileMode.tfmCreate);
                File.Metadata.Name = Templates[I, 0];
                File.Metadata.Description = Templates[I, 1];
                File.Metadata.TemplateType = "delf-template";
                File.WriteMetadata();
                File.Free();
            }

            // CanEditTemplates is left unset here; only the listing is checked.
            DelfTemplateFrameUnit.TDelfTemplateFrame Frame = new DelfTemplateFrameUnit.TDelfTemplateFrame(null);
            Frame.TemplateFilePath = FDir;
            Borland.Vcl.TStrings Items = Frame.TemplatesCheckListBox.Items;
            // The list sorts by name, not description: Kasse appears once with A and C under it,
            // so five items rather than six.
            Assert.Equal(new[] { "Bank", "B", "Kasse", "A", "C" }, new[] { Items[0], Items[1], Items[2], Items[3], Items[4] });
            Assert.Equal(5, Items.Count);
        }
    }
}
