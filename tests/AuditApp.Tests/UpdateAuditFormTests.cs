/*
 * Drives the audit step update dialog on documents built in memory, against a template file
 * written to a temporary templates folder. The constructor points the settings and the templates
 * path at that folder and installs a main form and a message recorder that accepts every question.
 * Dispose puts back the globals it replaced and deletes the folder. WriteTemplate saves a template
 * for post 10 as Handlinger.dat, and Document builds a file whose metadata names that file, so the
 * dialog opened through Show or ShowDlg loads it. Tests press buttons by calling their handlers,
 * then check steps, versions, assertions and list counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AuditStorageUnit;
using BaseAppStorageUnit;
using CYVEVIAMessagesUnit;
using MvAuditStepModelsUnit;
using MvModelUnit;
using UpdateAuditFormUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The update of a file's audit steps to an audit step template (009 UpdateAuditFormUnit).</summary>
    public class UpdateAuditFormTests : IDisposable
    {
        /// <summary>
        /// Records the help id of each question. It answers OK to an OK/Cancel question and Yes to
        /// any other, so the dialog runs through without a user; error messages are dropped.
        /// </summary>
        class MessageRecorder : CYVEVIAMessagesUnit.Interface.IMEPMessages
        {
            public readonly List<int> Asked = new List<int>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action)
            {
                Asked.Add(HelpId);
                return Buttons == TAskMsgBtn.abOkCancel ? TAskMsgResult.mrOK : TAskMsgResult.amrYes;
            }
        }

        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own folder with a
        /// GUID in its name and shares no templates or settings files.
        /// </summary>
        readonly string FDir = Path.Combine(Path.GetTempPath(), "updateform" + Guid.NewGuid().ToString("N"));
        readonly MessageRecorder FMessages = new MessageRecorder();
        /// <summary>
        /// The main form, the app object and the config variable are captured at construction so
        /// that Dispose can restore them after the tests replace them.
        /// </summary>
        readonly MvMainFormUnit.TMvMainForm FOldMainForm = AuditAppUnit.Units.AuditAppUnit.NewMainForm;
        readonly AuditAppUnit.TAuditApp FOldApp = AuditAppUnit.Units.AuditAppUnit.AuditApp;
        readonly string FOldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public UpdateAuditFormTests()
        {
            Directory.CreateDirectory(FDir);
            // the settings file goes to the test's folder, not the user's
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", FDir);
            // The templates path is set to the test folder, where WriteTemplate puts the file that
            // the update loads.
            CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteString("Paths", "TemplatesPath", FDir, false);
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = new MvMainFormUnit.TMvMainForm();
            TMEPMessages.SetInterface(FMessages);
            // the accounts database a saved document holds needs the worker-thread feature, which the start registers
            AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
        }

        public void Dispose()
        {
            // The message interface is cleared, so later code does not reach the recorder of a
            // finished test.
            TMEPMessages.SetInterface(null);
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = FOldMainForm;
            AuditAppUnit.Units.AuditAppUnit.AuditApp = FOldApp;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", FOldConfig);
            // The recursive delete removes the template, the settings file and any document saved
            // into the folder.
            Directory.Delete(FDir, true);
        }

        static TStepMd Step(string Guid, string Header, string Text, string PostTypeRefs, string VersNr)
        {
            // Every step gets one when condition, w1. This lets a test check that a step brought
            // in from the template keeps its when reference.
            TStepMd Result = new TStepMd(Guid, "", Header, Text, true, PostTypeRefs, VersNr, "", false, false, false);
            Result.AddWhen(new TWhen(Result, "w1", "", "", "", default(ReTypes.TWhenStatusSet), "", false));
            return Result;
        }

        /// <summary>
        /// An audit step template of version Version in the template library, as the program writes it (its models'
        /// file): the post 10 with the steps given.
        /// </summary>
        string WriteTemplate(string Version, params TStepMd[] Steps)
        {
            TMd Root = new TMd("audit-template");
            TMd Metadata = Root.AddModel(new TMd("metadata"), false);
            Metadata.AddModel(new TStrMd("file-version", Version), false);
            Metadata.AddModel(new TStrMd("name", "Revisorforeningens handlinger"), false);
            // The template's steps sit under audit-programme-list/10/audit-step-list, the same
            // path Document builds in the file's template, so steps can be matched post by post.
            TMd StepList = Root.AddModel(new TMd("audit-programme-list"), false).AddModel(new TPostMd("10"), false).AddModel(new TMd("audit-step-list"), false);
            foreach (TStepMd S in Steps)
                StepList.AddModel(S, false);
            // The fixed name matches the template file name that Document writes into the file's
            // metadata.
            string FileName = Path.Combine(FDir, "Handlinger.dat");
            using (FileStream F = File.Create(FileName))
                new TModelManager(null).SaveModel(Root, "2024.1", new Borland.Vcl.TStream(F));
            return FileName;
        }

        /// <summary>A document of audit step template version Version made from the template: post 10 (Kasse) with the steps given.</summary>
        static TAuditStorageUnit Document(string Version, out TMd Steps, params TStepMd[] StepsOfPost)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            // The file's template lives under root/years/current/audit-template, which the tests
            // later reach by the address /root/years[1]/audit-template.
            TMd Template = Unit.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false).AddModel(new TMd("audit-template"), false);
            Template.AddModel(new TMd("metadata"), false).AddModel(new TStrMd("file-version", Version), false);
            TPostMd Post = (TPostMd)Template.AddModel(new TMd("audit-programme-list"), false).AddModel(new TPostMd("10"), false);
            Post.AddModel(new TStrMd("visual-post", "10"), false);
            Post.AddModel(new TStrMd("name", "Kasse"), false);
            Steps = Post.AddModel(new TMd("audit-step-list"), false);
            foreach (TStepMd S in StepsOfPost)
                Steps.AddModel(S, false);
            // The metadata names the template file, which the update then looks for in the
            // templates folder set by the constructor.
            Unit.SetMetadataValue(TReMetaData.mdAuditStepTemplateFileName, "Handlinger.dat");
            return Unit;
        }

        [Fact]
        public void TheCheckedStepsAreUpdatedAndTheTemplatesNewStepsAddedToTheFile()
        {
            // The template changes step A (new header and text, refs d7,d9, version 3) and adds
            // step C. The file holds an older A at version 1 and its own step B, which the
            // template lacks.
            WriteTemplate("1.0.1", Step("{A}", "Kasseafstemning", "Afstem kassen pr. statusdag.", "d7,d9", "3"), Step("{C}", "Kasseoptælling", "Deltag i kasseoptællingen.", "d7", "1"));
            TMd Steps;
            TAuditStorageUnit Unit = Document("1.0.1", out Steps, Step("{A}", "Kasse", "Afstem kassen.", "d7", "1"), Step("{B}", "Egen handling", "Revisors egen handling.", "d9", "1"));

            // The form as the update opens it, on post 10; it lists the differences of all posts: the changed step and the
            // file's own step, the template's changed and new step.
            TUpdateAuditForm Form = new TUpdateAuditForm(null);
            Form.FAppStorageUnit = Unit;
            Form.FAuditStorageUnit = Unit;
            Form.CurrPost = "10";
            Form.ShowModal();
            // The selected template entry shows the name stored in the template file's metadata.
            Assert.Equal("Revisorforeningens handlinger", Form.TemplateSelectionComboBox.Items.get_Strings(Form.TemplateSelectionComboBox.ItemIndex));
            Assert.Equal(new[] { "Alle poster", "10 Kasse" }, new[] { Form.ProgrammeComboBox.Items.get_Strings(0), Form.ProgrammeComboBox.Items.get_Strings(1) });
            Assert.Equal(2, Form.StepsListBox.Count);
            Assert.Equal(2, Form.MainListBox.Count);
            // Nothing is checked yet, so the update button starts disabled.
            Assert.False(Form.UpdateHeaderBitBtn.Enabled);

            // Select all, update.
            Form.SelectCheckBox.Checked = true;
            // The click handler is called directly, as a click on the checkbox would call it; it
            // checks every listed difference and enables the update button.
            Form.SelectCheckBoxClick(Form.SelectCheckBox);
            Assert.True(Form.UpdateHeaderBitBtn.Enabled);
            Form.UpdateHeaderBitBtnClick(Form.UpdateHeaderBitBtn);
            // The recorder shows that the update asked the question with help id 4972, which the
            // recorder answered.
            Assert.Contains(4972, FMessages.Asked);

            // Read back from the document as it is kept in its file.
            MemoryStream Saved = new MemoryStream();
            // Saving and loading again checks what the update stored in the document's model, not
            // only what the form's objects hold.
            Unit.ModelManager.SaveToStream("2024.1", new Borland.Vcl.TStream(Saved));
            Saved.Position = 0;
            TModelManager Read = new TModelManager(null);
            Read.LoadFromStream("2024.1", new Borland.Vcl.TStream(Saved));
            TMd ReadSteps = Read.GetModelWithAddress("/root/years[1]/audit-template/audit-programme-list/10/audit-step-list");
            Assert.Equal(3, ReadSteps.ModelCount());
            TStepMd A = (TStepMd)ReadSteps.FindModel("{A}", false);
            // A takes the template's header, text and refs, but its version becomes 2, one above
            // the file's 1, not the template's 3.
            Assert.Equal(new[] { "Kasseafstemning", "Afstem kassen pr. statusdag.", "d7,d9", "2" }, new[] { A.Header, A.Text, A.PostTypeRefs, A.VersNr });
            TStepMd B = (TStepMd)ReadSteps.FindModel("{B}", false);
            // B is not in the template and is left as it was.
            Assert.Equal(new[] { "Egen handling", "Revisors egen handling." }, new[] { B.Header, B.Text });
            TStepMd C = (TStepMd)ReadSteps.FindModel("{C}", false);
            // C is new from the template: it gets an empty version number and keeps the template's
            // when reference w1.
            Assert.Equal(new[] { "Kasseoptælling", "Deltag i kasseoptællingen.", "d7", "", "w1" }, new[] { C.Header, C.Text, C.PostTypeRefs, C.VersNr, C[0].WhenRef });
            Assert.True(C.Active);

            // The checks are taken off after the update, and the lists, rebuilt for all posts, show post 10's steps.
            Assert.False(Form.UpdateHeaderBitBtn.Enabled);
            Assert.Equal(0, Form.ProgrammeComboBox.ItemIndex);
            // After the rebuild, the steps list shows A, B and C, and the main list shows two
            // rows.
            Assert.Equal(new[] { 3, 2 }, new[] { Form.StepsListBox.Count, Form.MainListBox.Count });
            Form.Free();
        }

        [Fact]
        public void AFileOfTheFirstAssertionsIsConvertedAndSavedBeforeTheFormOpens()
        {
            // A new app object is installed for ShowDlg; Dispose restores the earlier one.
            AuditAppUnit.Units.AuditAppUnit.AuditApp = new AuditAppUnit.AuditApp();
            WriteTemplate("1.0.1", Step("{A}", "Kasseafstemning", "Afstem kassen.", "d9", "1"));
            TMd Steps;
            // The file is of template version 1.0.0 while the template is 1.0.1, so opening the
            // update converts the file first. Its step A still refers to the old assertions d4 and
            // d7.
            TAuditStorageUnit Unit = Document("1.0.0", out Steps, Step("{A}", "Kasseafstemning", "Afstem kassen.", "d4,d7", "1"));
            TMd Template = Unit.ModelManager.GetModelWithAddress("/root/years[1]/audit-template");
            // The file's post type list starts with one entry and its when list empty. Their
            // growth to twelve entries and to an entry w3 shows that the conversion filled them.
            Template.AddModel(new TMd("post-type-list"), false).AddModel(new TMd("p1"), false).AddModel(new TShortStrMd("d1", "Fuldstændighed", "Fu"), false);
            Template.AddModel(new TMd("when-list"), false);
            TPostMd Post = TAuditStepHandler.FindAuditPostModel(Unit, "10", 1);
            // One claim on the old assertion d4. After the conversion, the first claim, now d7, is
            // checked to have no special risk.
            Post.AccountClaimList.Add(new TAccountClaim(Post, "d4", true, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, "Vurderet"));
            // A risk of the customer knowledge form connected to the post's old completeness assertion.
            MvNavigationTreeUnit.TMvFormItemMd Item = (MvNavigationTreeUnit.TMvFormItemMd)Unit.GetTreeModel(true).AddModel(new MvNavigationTreeUnit.TMvFormItemMd("TCustomerKnowledgeDescriptionModel", "customer-knowledge", "Kundekendskab", 0, "{K}", false, false, MvNavigationTreeUnit.TItemType.itFormWithAddress, true, MvNavigationTreeUnit.TVisible.vsAlways), false);
            TGridMd Risks = (TGridMd)Item.FormDataNeeded().AddModel(new TGridMd("inherentrisk-grid"), false);
            Risks.AddModel(new TColMd("inherentrisknot-str", new TStrMd("", "")), false);
            Risks.AddModel(new TColMd("accountclaimconnection-str", new TStrMd("", "")), false);
            // The connection text in column 1 names post 10's assertion d4 on both sides, and the
            // conversion is expected to rewrite it to 10.d9=d9.
            int Row = Risks.AddRow();
            ((TStrMd)Risks.GetCell(0, Row)).Value = "Kassebeholdning mangler";
            ((TStrMd)Risks.GetCell(1, Row)).Value = "10.d4=d4";
            // A file name in the test folder lets the converted file be saved, which the last
            // assertion checks.
            Unit.FileName = Path.Combine(FDir, "Kunde.wka");

            Assert.True(TUpdateAuditForm.ShowDlg(TUpdateAuditForm.oa.bxj, null, Unit, "10"));

            // The old assertions of a balance sheet post: d4 (completeness) and d7 (classification, presentation).
            Assert.Equal("d9,d11,d12", ((TStepMd)Steps.FindModel("{A}", false)).PostTypeRefs);
            // The single d4 claim becomes the six claims d7 to d12, in that order.
            Assert.Equal(new[] { "d7", "d8", "d9", "d10", "d11", "d12" }, ClaimRefs(Post));
            Assert.Equal("10.d9=d9", ((TStrMd)Risks.GetCell(1, Row)).Value);
            Assert.False(Post.AccountClaimList[0].SpecialRisk);
            Assert.Equal(12, Template.GetModelWithAddress("post-type-list/p1").ModelCount());
            Assert.NotNull(Template.GetModelWithAddress("when-list/w3"));
            // The file's template version is raised to the template's 1.0.1.
            Assert.Equal("1.0.1", TAuditStepHandler.FindAuditStepTemplateFileVersionMd(Unit).Value);
            Assert.True(File.Exists(Unit.FileName));
        }

        /// <summary>The form as the update opens it on post 10.</summary>
        static TUpdateAuditForm Show(TAuditStorageUnit Unit)
        {
            TUpdateAuditForm Form = new TUpdateAuditForm(null);
            Form.FAppStorageUnit = Unit;
            Form.FAuditStorageUnit = Unit;
            Form.CurrPost = "10";
            Form.ShowModal();
            return Form;
        }

        [Fact]
        public void AnUpdatedStepOfVersion9GetsVersion10()
        {
            WriteTemplate("1.0.1", Step("{A}", "Kasseafstemning", "Afstem kassen pr. statusdag.", "d7", "3"));
            TMd Steps;
            TAuditStorageUnit Unit = Document("1.0.1", out Steps, Step("{A}", "Kasse", "Afstem kassen.", "d7", "9"));
            TUpdateAuditForm Form = Show(Unit);
            Form.SelectCheckBox.Checked = true;
            Form.SelectCheckBoxClick(Form.SelectCheckBox);
            Form.UpdateHeaderBitBtnClick(Form.UpdateHeaderBitBtn);
            // The new version is one above the old one, counted as a number: 9 gives 10, not the
            // template's 3.
            Assert.Equal("10", ((TStepMd)Steps.FindModel("{A}", false)).VersNr);
            Form.Free();
        }

        [Fact]
        public void TheVersionButtonTakesTheTemplatesNumberForADottedNumberAndLeavesAStepTheTemplateLacks()
        {
            WriteTemplate("1.0.1", Step("{A}", "Kasseafstemning", "Afstem kassen pr. statusdag.", "d7", "5"));
            TMd Steps;
            TAuditStorageUnit Unit = Document("1.0.1", out Steps, Step("{A}", "Kasse", "Afstem kassen.", "d7", "3.4"), Step("{B}", "Egen handling", "Revisors egen handling.", "d9", "1"));
            TUpdateAuditForm Form = Show(Unit);
            // B is handled first, then A. Each step is selected by finding its row index in FList
            // and setting the steps list's ItemIndex to it before the version button is pressed.
            foreach (string Guid in new[] { "{B}", "{A}" })
            {
                for (int I = 0; I < Form.FList.Count; I++)
                    if (((TRow)Form.FList[I]).StepModel.Guid == Guid)
                        Form.StepsListBox.ItemIndex = I;
                Form.VersionNrButtonClick(Form.VersionNrButton);
            }
            // B is absent from the template and keeps its 1, while A's dotted 3.4 is replaced by
            // the template's 5.
            Assert.Equal("1", ((TStepMd)Steps.FindModel("{B}", false)).VersNr);
            Assert.Equal("5", ((TStepMd)Steps.FindModel("{A}", false)).VersNr);
            Form.Free();
        }

        [Fact]
        public void TheDuplicateButtonKeepsOneCopyOfAStepThatStandsTwice()
        {
            WriteTemplate("1.0.1", Step("{A}", "Kasseafstemning", "Afstem kassen.", "d7", "1"));
            TMd Steps;
            // Step A stands twice after B; after the button, the assertions expect B first and a
            // single A second.
            TAuditStorageUnit Unit = Document("1.0.1", out Steps, Step("{B}", "Egen handling", "Revisors egen handling.", "d9", "1"), Step("{A}", "Kasseafstemning", "Afstem kassen.", "d7", "1"), Step("{A}", "Kasseafstemning", "Afstem kassen.", "d7", "1"));
            TUpdateAuditForm Form = Show(Unit);
            Form.RemoveDblButtonClick(Form.RemoveDblButton);
            Assert.Equal(new[] { "{B}", "{A}" }, new[] { Steps.GetModel(0).Id, Steps.GetModel(1).Id });
            Assert.Equal(2, Steps.ModelCount());
            Form.Free();
        }

        [Fact]
        public void APostWithoutStepsInTheFileListsTheTemplatesSteps()
        {
            WriteTemplate("1.0.1", Step("{A}", "Kasseafstemning", "Afstem kassen.", "d7", "1"));
            TMd Steps;
            TAuditStorageUnit Unit = Document("1.0.1", out Steps);
            // The post's whole step list is removed from the file, not just emptied.
            Steps.Owner.DeleteModel(Steps.Owner.IndexOf(Steps), false);
            // The form opens with all differences of all posts; the duplicate button passes the post by.
            TUpdateAuditForm Form = Show(Unit);
            // No file steps are listed, and the main list holds the template's step A.
            Assert.Equal(new[] { 0, 1 }, new[] { Form.StepsListBox.Count, Form.MainListBox.Count });
            Form.RemoveDblButtonClick(Form.RemoveDblButton);
            Form.Free();
            // The update as the menu starts it, which looks for repeated steps in every post.
            AuditAppUnit.Units.AuditAppUnit.AuditApp = new AuditAppUnit.AuditApp();
            Unit.FileName = Path.Combine(FDir, "Kunde.wka");
            // ShowDlg returns true for the whole flow. That flow includes the search for repeated
            // steps across posts, where post 10 now has no step list.
            Assert.True(TUpdateAuditForm.ShowDlg(TUpdateAuditForm.oa.bxj, null, Unit, "10"));
        }

        [Fact]
        public void AFileWhoseTemplateIsNotFoundGetsTheStandardTemplateNotTheOneOfTheFileBefore()
        {
            WriteTemplate("1.0.1", Step("{A}", "Kasseafstemning", "Afstem kassen.", "d7", "1"));
            TMd Steps;
            // This name has a file in the templates folder, so the resolved path ends in that same
            // name.
            TUpdateAuditForm.ResolveUsedTemplateFileName(TUpdateAuditForm.oa.bxj, "Handlinger.dat", Document("1.0.1", out Steps));
            Assert.Equal("Handlinger.dat", Path.GetFileName(TUpdateAuditForm.WKFileName_Using));
            TAuditStorageUnit Unit = Document("1.0.1", out Steps);
            // This name has no file in the folder, so the resolver takes the standard audit step
            // template rather than the path kept from the call before.
            TUpdateAuditForm.ResolveUsedTemplateFileName(TUpdateAuditForm.oa.bxj, "Slettede handlinger.dat", Unit);
            Assert.Equal(TemplatesUnit.TTemplateHandler.GetStandardTemplateFile(Unit, TemplatesUnit.TTemplate.tpAuditStepTemplate), TUpdateAuditForm.WKFileName_Using);
        }

        static string[] ClaimRefs(TPostMd Post)
        {
            // The refs are gathered in list order, so comparisons with the result also check the
            // order of the claims.
            string[] Result = new string[Post.AccountClaimList.Count];
            for (int I = 0; I < Result.Length; I++)
                Result[I] = Post.AccountClaimList[I].PostTypeItemRef;
            return Result;
        }
    }
}
