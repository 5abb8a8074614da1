/*
 * Drives the qualified-opinion guide through its window as a user would, then reads the audit
 * file's model to check what closing wrote back. Each test builds a fresh audit file and opens a
 * Guide on it. Tests that never close the guide dispose the host themselves in finally. The file
 * is handed to the handler through a static call, and the collection attribute keeps these tests
 * from overlapping.
 */
using System.Reflection;
using System.Windows.Forms;
using AuditStorageUnit;
using MvModelUnit;
using MvUtilsUnit;
using Xunit;

namespace AvvikRB.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, never in parallel.
    /// </summary>
    [Collection("Guide")]
    public class GuideTests
    {
        // Answers saved by an earlier session: section 2 (the accounts) has a non-crucial error.
        const string Saved = "<?xml version=\"1.0\" encoding=\"utf-16\"?><data><msgBoxShown>true</msgBoxShown>"
            + "<section_2_no_errors>false</section_2_no_errors><section_2_errors>true</section_2_errors>"
            + "<section_2_txt>Varulagret är övervärderat</section_2_txt>"
            + "<section_2_crucial_error>false</section_2_crucial_error><section_2_no_crucial_error>true</section_2_no_crucial_error></data>";

        /// <summary>
        /// Returns null when the file has no qualified-opinion node, which the test of a file
        /// without it relies on.
        /// </summary>
        static TMd Qualified(TAuditStorageUnit File)
        {
            return TMvUtil.GetModel(File, AuditFile.QualifiedOpininion);
        }

        /// <summary>
        /// Casts without checking, so a missing block id ends in an exception when Value is read.
        /// </summary>
        static string Text(TAuditStorageUnit File, string Id)
        {
            return ((TStrMd)Qualified(File).FindModel(Id, false)).Value;
        }

        static bool Used(TAuditStorageUnit File, int Block)
        {
            return ((TBoolMd)Qualified(File).FindModel("m" + Block + "-use-block", false)).Value;
        }

        [Fact]
        public void Guide_ShowsTheFileAndItsSavedAnswers_AndClosingWritesTheAnswersAndTheReportBlocks()
        {
            // The saved answers are read on open: section 2's error and non-crucial flags tick
            // their radios and the description fills its text box, while the org number and year
            // bounds come from the file.
            TAuditStorageUnit File = AuditFile.New(Saved);
            Guide G = new Guide(File);

            Assert.Equal("556677-8899", G.Get<TextBox>("txtOrgNo").Text);
            Assert.Equal("2023-07-01", G.Get<TextBox>("txtYearStartDate").Text);
            Assert.Equal("2024-06-30", G.Get<TextBox>("txtYearEndDate").Text);
            Assert.True(G.Get<RadioButton>("radio_section2_errors").Checked);
            Assert.True(G.Get<RadioButton>("radio_section2_no_crucial_error").Checked);
            Assert.Equal("Varulagret är övervärderat", G.Get<TextBox>("txt_section2").Text);

            G.Close();

            Assert.True(G.CloseAsked);
            // Closing serialises every answer back into user-input, and section 2's description
            // becomes block 2's text with a trailing CRLF, which marks block 2 used.
            Assert.Contains("<section_2_txt>Varulagret är övervärderat</section_2_txt>", Text(File, "user-input"));
            Assert.Contains("<section_2_no_crucial_error>true</section_2_no_crucial_error>", Text(File, "user-input"));
            Assert.Equal("Varulagret är övervärderat\r\n", Text(File, "m2-textblock"));
            Assert.True(Used(File, 2));
            // The company, its (non-calendar) financial year and the report's settings: one author, a CEO, a profit.
            Assert.Equal("Jag har utfört en revision av årsredovisningen för Bolaget AB för räkenskapsåret 2023-07-01 - 2024-06-30.", Text(File, "m17-textblock"));
            Assert.Contains("styrelsens och verkställande direktörens förvaltning", Text(File, "m19-textblock"));
            Assert.Contains("disponerar vinsten", Text(File, "m12-textblock"));
            // Block 5 is emptied and marked unused, and blocks 23 and 25 are emptied, so the
            // seeded old text is replaced.
            Assert.Equal("", Text(File, "m5-textblock"));
            Assert.False(Used(File, 5));
            Assert.Equal("", Text(File, "m23-textblock"));
            Assert.Equal("", Text(File, "m25-textblock"));
        }

        [Fact]
        public void Sections_UnlockInOrder_EachOnlyOnceTheOneBeforeIsAnswered()
        {
            Guide G = new Guide(AuditFile.New(null));
            try
            {
                // Only section 2 starts open; the others unlock in the order 2, 1, 4, 5, 6, 7,
                // each one waiting for an answer in the one before it.
                Assert.True(G.Open("Section2"));
                foreach (string S in new[] { "Section1", "Section4", "Section5", "Section6", "Section7" })
                    Assert.False(G.Open(S));

                // An error in the accounts needs its description before the next section opens.
                G.Check("radio_section2_errors");
                Assert.False(G.Open("Section1"));
                G.Get<TextBox>("txt_section2").Text = "Varulagret är övervärderat";
                Assert.True(G.Open("Section1"));

                G.Check("radio_section1_errors");
                Assert.False(G.Open("Section4"));
                G.Get<TextBox>("txt_section1").Text = "Bristande notupplysningar";
                Assert.True(G.Open("Section4"));

                // Choosing that no information is needed is a full answer, so section 5 opens with
                // no text required.
                G.Check("radio_section4_no_need_for_information");
                Assert.True(G.Open("Section5"));
                Assert.False(G.Open("Section6"));
                G.Check("radio_section5_resultatdisposition_ok");
                Assert.True(G.Open("Section6"));
                Assert.False(G.Open("Section7"));
                G.Check("radio_section6_ansvarsfrihet_ok");
                Assert.True(G.Open("Section7"));
            }
            finally { G.Host.Dispose(); }
        }

        [Fact]
        public void NoEvidence_RelabelsTheStatements_AndTheLabelFollowsWhichAreNeitherApprovedNorRejected()
        {
            Guide G = new Guide(AuditFile.New(null));
            try
            {
                // No evidence changes the captions of the two check boxes, and the label under
                // them is rebuilt after each tick change from which of RR and BR stay checked.
                G.Check("radio_section2_no_evidence");
                CheckBox RR = G.Get<CheckBox>("chk_section_2_RR"), BR = G.Get<CheckBox>("chk_section_2_BR");
                Label Lbl = G.Get<Label>("lbl_section2");
                Assert.Equal("Varken till- eller avstyrk RR", RR.Text);
                Assert.Equal("Varken till- eller avstyrk BR", BR.Text);

                BR.Checked = false;
                Assert.Equal("Leder till ett uttalande med reservation, varken till- eller avstyrkande av RR samt tillstyrkande av BR.", Lbl.Text);
                RR.Checked = false;
                // With neither box checked, the label switches to a text that starts with OBS!.
                Assert.StartsWith("OBS!", Lbl.Text);
                BR.Checked = true;
                Assert.Equal("Leder till ett uttalande med reservation, tillstyrkande av RR samt varken till- eller avstyrkande av BR.", Lbl.Text);
                RR.Checked = true;
                Assert.Equal("Leder till ett uttalande med reservation samt ett varken till- eller avstyrkande av RR och BR", Lbl.Text);

                // Switching back to errors restores the caption used in the errors case.
                G.Check("radio_section2_errors");
                Assert.Equal("Avstyrk RR", RR.Text);
            }
            finally { G.Host.Dispose(); }
        }

        [Fact]
        public void EditedResult_IsSavedAsTyped_AndTheDefaultGoingConcernTextIsNoUsedBlock()
        {
            TAuditStorageUnit File = AuditFile.New(Saved);
            Guide G = new Guide(File);
            // Ticking the edit box makes the result texts writable, and the heading typed into the
            // first one is saved as block 1 exactly as typed.
            G.Get<CheckBox>("chk_edit_result").Checked = true;
            Assert.False(G.Get<TextBox>("result_1GrundR").ReadOnly);
            G.Get<TextBox>("result_1GrundR").Text = "Egen rubrik";
            G.Get<TextBox>("result_1FortsattDriftR").Text = "Väsentlig osäkerhet";
            // Copies the control's private default going concern text into the box, so the body
            // matches the default while the heading is changed.
            G.Get<TextBox>("result_1FortsattDriftT").Text = (string)typeof(frmMain).GetField("FortsDriftDefaultText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(G.Frm);
            G.Close();

            Assert.Equal("Egen rubrik", Text(File, "m1-textblock"));
            Assert.Contains("<result_edit_result>true</result_edit_result>", Text(File, "user-input"));
            // Block 21 ends up used, while block 22 holds the default text but stays unused.
            Assert.True(Used(File, 21));
            Assert.StartsWith("Jag (Vi) vill fästa uppmärksamhet", Text(File, "m22-textblock"));
            Assert.False(Used(File, 22));

            // Reopening the same file restores edit mode from user-input and keeps the typed
            // heading; replacing the default body then marks block 22 used.
            G = new Guide(File);
            Assert.True(G.Get<CheckBox>("chk_edit_result").Checked);
            G.Get<TextBox>("result_1FortsattDriftT").Text = "Bolaget har förlorat hälften av aktiekapitalet.";
            G.Close();
            Assert.Equal("Egen rubrik", Text(File, "m1-textblock"));
            Assert.True(Used(File, 22));
        }

        [Fact]
        public void AFileWithoutTheQualifiedOpinion_GetsNothingWritten_AndTheGuideStillCloses()
        {
            // No qualified-opinion node: closing must not add one or throw, and must still raise
            // the close event.
            TAuditStorageUnit File = AuditFile.New(null, false);
            Guide G = new Guide(File);
            G.Check("radio_section2_no_errors");
            G.Close();

            Assert.True(G.CloseAsked);
            Assert.Null(Qualified(File));
        }

        [Fact]
        public void LastYearAuditedByAnotherAuditorOrNotAtAll_OpensSection4WithItsInformation()
        {
            TAuditStorageUnit File = AuditFile.New(null);
            ((TStrMd)TMvUtil.GetModel(File, "/root/years[1]/report-data/audit-report-data/date-of-auditors-report-last-year")).Value = "2023-09-15";
            Guide G = new Guide(File);
            try
            {
                Assert.True(G.Open("Section4"));
                Assert.True(G.Get<RadioButton>("radio_section4_need_for_information").Checked);
                Assert.StartsWith("Revisionen av årsredovisningen för föregående räkenskapsår, 2022-07-01 - 2023-06-30, har utförts av en annan revisor som lämnat en revisionsberättelse daterad 2023-09-15",
                    G.Get<TextBox>("txt_section4_general_information").Text);
            }
            finally { G.Host.Dispose(); }

            File = AuditFile.New(null);
            // The not-revised flag, with no report date set, leads to the other wording of section
            // 4's text.
            TMvUtil.GetModel(File, "/root/years[1]/report-data/audit-report-data").AddModel(new TBoolMd("annual-report-was-not-revised-last", true, true), false);
            G = new Guide(File);
            try
            {
                Assert.True(G.Open("Section4"));
                Assert.Contains("har inte varit föremål för revision", G.Get<TextBox>("txt_section4_general_information").Text);
            }
            finally { G.Host.Dispose(); }
        }
    }
}
