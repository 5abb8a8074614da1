/*
 * Holds the event handlers and helpers of the frmMain user control, which guides the user through
 * a deviating audit report section by section and then shows the result in text boxes. Buttons
 * open PDF guides, save data and ask the host to close the control, and the section 2 checkbox
 * handlers keep a hint label in step with the RR/BR choices. The edit-result checkbox switches the
 * result boxes between generated text from SetResult and manual editing, and records the mode in
 * bResultIsLocked. LoadRemarksAndExamples fills the remark and example combo boxes from
 * remarks.xml, and AutoGenerateText turns the current answers into a Swedish summary file.
 * SaveSettings serializes every answer and result text as XML into the shared sb field, and the
 * process field pr is reused by both PDF buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing.Imaging;
using System.Management;
using System.Reflection;
using Microsoft.Win32;

namespace AvvikRB
{
    public partial class frmMain : UserControl
    {
        #region Events
        /// <summary>
        /// Opens the help PDF. The file name is relative, so it is resolved against the process's
        /// current directory, not the assembly folder that LoadRemarksAndExamples uses. Any failure
        /// to start a viewer is caught and shown to the user instead of being thrown to the host.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Assigns the shared pr field, so each click replaces whatever Process object an
                // earlier click left there.
                pr = new Process();
                pr.StartInfo.FileName = "Hjälptext.pdf";
                pr.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fel vid start av PDF-läsare:\r\n" + ex.Message, "Guide för revisionsberättelse - fel", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Same pattern as btnHelp_Click, but opens the examples PDF through the same shared pr
        /// field and shows the same error dialog on failure.
        /// </summary>
        private void btnFARExempel_Click(object sender, EventArgs e)
        {
            try
            {
                pr = new Process();
                pr.StartInfo.FileName = "Exempel på avvikande revisionsberättelser.pdf";
                pr.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fel vid start av PDF-läsare:\r\n" + ex.Message, "Guide för revisionsberättelse - fel", MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// Public entry point that lets the hosting form trigger the same save as closing, without
        /// closing the control.
        /// </summary>
        public void DoSave()
        {
            SaveData();
        }

        
        /// <summary>
        /// The host subscribes to CloseFormEvent to close its own form. The control raises it only
        /// after its data has been saved.
        /// </summary>
        public delegate void CloseHostFormEventHandler(object sender, EventArgs e);
        public event CloseHostFormEventHandler CloseFormEvent;
        /// <summary>
        /// Sets btnCloseCalled before saving, so SaveData can tell a close apart from a plain save.
        /// The save runs before the event is raised, so the data is written while the control still
        /// exists.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            btnCloseCalled = true;
            SaveData();
            CloseFormEvent(this, EventArgs.Empty);
        }

        #region radio checked
        private void radio_section1_no_crucial_error_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void label4_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rewrites lbl_section2 for the four RR/BR checkbox combinations, but only while
        /// radio_section2_no_evidence is checked. With any other section 2 radio selected, the
        /// label is left as it was.
        /// </summary>
        private void chk_section_2_RR_CheckedChanged(object sender, EventArgs e)
        {
            // RR checked and BR unchecked yields the qualified opinion that neither approves nor
            // rejects RR but approves BR.
            if (radio_section2_no_evidence.Checked &&
                chk_section_2_RR.Checked &&
                !chk_section_2_BR.Checked)
            {
                lbl_section2.Text = "Leder till ett uttalande med reservation, " +
                    "varken till- eller avstyrkande av RR samt tillstyrkande av BR.";
            }
            else if (radio_section2_no_evidence.Checked &&
                chk_section_2_RR.Checked &&
                chk_section_2_BR.Checked)
            {
                lbl_section2.Text = "Leder till ett uttalande med reservation samt " +
                    "ett varken till- eller avstyrkande av RR och BR";
            }
            else if (radio_section2_no_evidence.Checked &&
                !chk_section_2_RR.Checked &&
                chk_section_2_BR.Checked)
            {
                lbl_section2.Text = "Leder till ett uttalande med reservation, " +
                    "tillstyrkande av RR samt varken till- eller avstyrkande av BR.";
            }
            else if (radio_section2_no_evidence.Checked &&
                !chk_section_2_RR.Checked &&
                !chk_section_2_BR.Checked)
            {
                // Neither box checked gives a prompt to pick at least one statement instead of a
                // verdict.
                lbl_section2.Text = "OBS! Var vänlig välj att varken till- eller avstyrka "+
                    "någon eller båda av räkningarna";
            }
        }
        /// <summary>
        /// Mirrors chk_section_2_RR_CheckedChanged with the conditions in a different order but the
        /// same combination-to-text mapping. This way the label is identical whichever checkbox
        /// changed last.
        /// </summary>
        private void chk_section_2_BR_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_section2_no_evidence.Checked &&
                chk_section_2_BR.Checked &&
                !chk_section_2_RR.Checked)
            {
                lbl_section2.Text = "Leder till ett uttalande med reservation, " +
                    "tillstyrkande av RR samt varken till- eller avstyrkande av BR.";
            }
            else if (radio_section2_no_evidence.Checked &&
                chk_section_2_RR.Checked &&
                chk_section_2_BR.Checked)
            {
                lbl_section2.Text = "Leder till ett uttalande med reservation samt " +
                    "ett varken till- eller avstyrkande av RR och BR";
            }
            else if (radio_section2_no_evidence.Checked &&
                !chk_section_2_BR.Checked &&
                chk_section_2_RR.Checked)
            {
                lbl_section2.Text = "Leder till ett uttalande med reservation, " +
                    "varken till- eller avstyrkande av RR samt tillstyrkande av BR.";
            }
            else if (radio_section2_no_evidence.Checked &&
                !chk_section_2_BR.Checked &&
                !chk_section_2_RR.Checked)
            {
                lbl_section2.Text = "OBS! Var vänlig välj att varken till- eller avstyrka "+
                    "någon eller båda av räkningarna";
            }
        }
        #endregion

        #endregion

        #region Methods


        #region chkAutomatisk

        /// <summary>
        /// Runs SetSectionStatus for sections 0 through 7, then copies the del1_/del2_ heading and
        /// text fields into the sixteen result boxes. The copies read those fields after all eight
        /// calls, so any value the calls set is what ends up on screen.
        /// </summary>
        private void SetResult()
        {
            for (int i = 0; i < 8; i++)
            {
                this.SetSectionStatus(i);
            }
  
            // Boxes ending in R receive headings (rubrik) and boxes ending in T receive body
            // texts, for part 1 (five pairs) and part 2 (three pairs).
            result_1GrundR.Text = del1_grund_rubrik;
            result_1UttR.Text = del1_uttalanden_rubrik;
            result_1FortsattDriftR.Text = del1_fortsatt_drift_rubrik;
            result_1SarskildUppR.Text = del1_sarskilda_upplysningar_rubrik;
            result_1OvrigUppR.Text = del1_ovriga_upplysningar_rubrik;
            result_1GrundT.Text = del1_grund_text;
            result_1UttT.Text = del1_uttalanden_text;
            result_1FortsattDriftT.Text = del1_fortsatt_drift_text;
            result_1SarskildUppT.Text = del1_sarskilda_upplysningar_text;
            result_1OvrigUppT.Text = del1_ovriga_upplysningar_text;

            result_2GrundR.Text = del2_grund_rubrik;
            result_2UttR.Text = del2_uttalanden_rubrik;
            result_2AnmR.Text = del2_anmarkning_rubrik;
            result_2GrundT.Text = del2_grund_text;
            result_2UttT.Text = del2_uttalanden_text;
            result_2AnmT.Text = del2_anmarkning_text;
        }

        /// <summary>
        /// Checking the box enters manual mode: bResultIsLocked is cleared, the header warns that
        /// automatic updating is off, and all sixteen result boxes become editable.
        /// </summary>
        private void chkResult_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chk_edit_result.Checked)
            {
                bResultIsLocked = false;
                Section8.HeaderText = "Resultat >> MANUELLT LÄGE - AUTOMATISK UPPDATERING ÄR FRÅNKOPPLAD";
                this.result_1GrundR.ReadOnly = false;
                this.result_1GrundT.ReadOnly = false;
                this.result_1UttR.ReadOnly = false;
                this.result_1UttT.ReadOnly = false;
                this.result_1FortsattDriftR.ReadOnly = false;
                this.result_1FortsattDriftT.ReadOnly = false;
                this.result_1SarskildUppR.ReadOnly = false;
                this.result_1SarskildUppT.ReadOnly = false;
                this.result_1OvrigUppR.ReadOnly = false;
                this.result_1OvrigUppT.ReadOnly = false;
                this.result_2GrundR.ReadOnly = false;
                this.result_2GrundT.ReadOnly = false;
                this.result_2UttR.ReadOnly = false;
                this.result_2UttT.ReadOnly = false;
                this.result_2AnmR.ReadOnly = false;
                this.result_2AnmT.ReadOnly = false;
            }
            else
            {
                // Leaving manual mode discards edits, because SetResult overwrites every result
                // box. That is why the user must confirm first.
                DialogResult res = DialogResult.None;
                res = MessageBox.Show("Texterna kommer att uppdateras och återställas. Vill du fortsätta?",
                    "Guide för revisionsberättelse",
                    MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    // On Yes, the lock flag is set, the generated texts are restored, the header
                    // is reset and the boxes are made read-only again.
                    bResultIsLocked = true;
                    this.SetResult();
                    Section8.HeaderText = "Resultat";
                    this.result_1GrundR.ReadOnly = true;
                    this.result_1GrundT.ReadOnly = true;
                    this.result_1UttR.ReadOnly = true;
                    this.result_1UttT.ReadOnly = true;
                    this.result_1FortsattDriftR.ReadOnly = true;
                    this.result_1FortsattDriftT.ReadOnly = true;
                    this.result_1SarskildUppR.ReadOnly = true;
                    this.result_1SarskildUppT.ReadOnly = true;
                    this.result_1OvrigUppR.ReadOnly = true;
                    this.result_1OvrigUppT.ReadOnly = true;
                    this.result_2GrundR.ReadOnly = true;
                    this.result_2GrundT.ReadOnly = true;
                    this.result_2UttR.ReadOnly = true;
                    this.result_2UttT.ReadOnly = true;
                    this.result_2AnmR.ReadOnly = true;
                    this.result_2AnmT.ReadOnly = true;
                    
                    // AID 92671 Section 8 expandable
                    vNavPane1.Update();
                    // Refresh follows Update so the navigation pane repaints after section 8's
                    // header text has changed.
                    vNavPane1.Refresh();
                }
                else
                {
                    // On No, the checkbox is re-checked. This raises the handler again and runs
                    // the manual-mode branch, so the boxes stay editable and bResultIsLocked stays
                    // false.
                    this.chk_edit_result.Checked = true;    
                }                
            }
        }
        #endregion

        #region Generate Text

        /// <summary>
        /// Reads remarks.xml from the folder of the executing assembly, not the current directory.
        /// If the file is absent, nothing is loaded, and that includes the ExampleStrings entries
        /// for cbo_section0.
        /// </summary>
        private void LoadRemarksAndExamples()
        {

            XmlDocument xmlDoc = new XmlDocument();
            // A null XmlResolver stops XmlDocument from fetching external resources such as DTDs
            // while loading the file.
            xmlDoc.XmlResolver = null;
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var path = Path.Combine(dir, "remarks.xml");
            if(File.Exists(path))
            {
            	xmlDoc.Load(path);
            	// Headers and Texts are separate node lists in document order. Combo item i of
            	// combo_section7_remarks is Headers[i], so the combo's SelectedIndex also indexes
            	// these lists.
            	this.Headers = xmlDoc.GetElementsByTagName("header");
            	this.Texts = xmlDoc.GetElementsByTagName("text");
            	for (int i = 0; i < this.Headers.Count; i++)
            	{
                	combo_section7_remarks.Items.Add(this.Headers[i].InnerText);
            	}
            	cbo_section0.Items.AddRange(ExampleStrings);
            }
        }

        /// <summary>
        /// Keeps only the digits of the input and groups them in threes from the right with dots.
        /// Example: "1 234 567 kr" becomes "1234567"; index starts at 4, giving "1234.567", then 1,
        /// giving "1.234.567", then -2, which ends the loop. Three or fewer digits get no dot, and
        /// input without digits returns an empty string.
        /// </summary>
        private string FormatNumber(string str)
        {
            string tmp = "";
            for (int i = 0; i < str.Length; i++)
            {
                if (Char.IsDigit(str[i])) tmp += str[i]; 
            }

            tmp = tmp.Trim();
            // Inserting from the right end toward the left keeps the earlier, smaller indexes
            // valid after each insert.
            int index = tmp.Length - 3;
            if (tmp.Length > 3)
            {
                while (index > 0)
                {
                    tmp = tmp.Insert(index, ".");
                    index = index - 3;
                }
            }
            return tmp;
        }

        /// <summary>
        /// Builds a plain-text summary of the chosen answers, one block per section, with each
        /// block ending in a blank line. It then overwrites the file at path.
        /// </summary>
        public void AutoGenerateText(string path)
        {
            string sOut = "";
            // Section 1 adds its heading whenever errors are chosen, but adds the free text only
            // when it is non-empty.
            if (radio_section1_errors.Checked)
            {
                sOut += "Följande väsentliga brister enligt ÅRL och rättvisande bild har identifierats:\r\n";
                if (txt_section1.Text != "") sOut += txt_section1.Text + "\r\n\r\n";
            }
            if (radio_section2_errors.Checked)
            {
                sOut += "Följande väsentliga brister i balans- och resultaträkning har identifierats:\r\n";
                if (txt_section2.Text != "") sOut += txt_section2.Text + "\r\n";
                // The amount goes through FormatNumber, so "250000" is written as "250.000
                // kronor".
                if (txt_section2_amount.Text != "") sOut += "Felets påverkan bedöms uppgå till " + FormatNumber(txt_section2_amount.Text) + " kronor.\r\n";
                if (radio_section2_crucial_error.Checked) sOut += "Felet bedöms vara av avgörande betydelse.\r\n";
                if (radio_section2_no_crucial_error.Checked)
                {
                    sOut += "Felet bedöms inte vara av avgörande betydelse.\r\n";
                }
                sOut += "\r\n";
            }
            // Each information heading is written only together with its non-empty text, while the
            // closing blank line is added whenever the radio is checked.
            if (radio_section4_need_for_information.Checked)
            {
                if (txt_section4_special_information.Text != "")
                {
                    sOut += "Följande upplysningar av särskild betydelse noterades:\r\n";
                    sOut += txt_section4_special_information.Text + "\r\n";
                }
                if (txt_section4_general_information.Text != "")
                {
                    sOut += "Följande övriga upplysningar noterades:\r\n";
                    sOut += txt_section4_general_information.Text + "\r\n";
                }
                sOut += "\r\n";
            }

            // The resultatdisposition block is always written. The free text appears only when the
            // disposition is not marked ok, followed by the sentence for whichever radio is
            // checked.
            sOut += "Följande bedömning gjordes av föreslagen resultatdisposition:\r\n";
            if (txt_section5.Text != "" && !radio_section5_resultatdisposition_ok.Checked) sOut += txt_section5.Text + "\r\n";
            if (radio_section5_resultatdisposition_ok.Checked) sOut += "Resultatdispositionen tillstyrktes.\r\n";
            if (radio_section5_resultatdisposition_not_ok.Checked) sOut += "Resultatdispositionen avstyrktes.\r\n";
            if (radio_section5_resultatdisposition_neither_ok_or_not.Checked) sOut += "Resultatdispositionen varken till- eller avstyrktes.\r\n";
            sOut += "\r\n";
            sOut += "Följande bedömning gjordes av ansvarsfrihet:\r\n";
            // The detail lines are skipped only when all four "_2" radios (the "not" answers) are
            // checked. If any of the four questions has another answer, every checked radio across
            // all twelve contributes its sentence.
            if (!radio_1_2.Checked || !radio_2_2.Checked || !radio_3_2.Checked || !radio_4_2.Checked)
            {
                // Each question n has three radios radio_n_1, radio_n_2 and radio_n_3, meaning
                // yes, no and cannot be determined. Each checked one emits the matching sentence.
                if (radio_1_1.Checked) sOut += "Skada har åsamkats bolaget.\r\n";
                if (radio_1_2.Checked) sOut += "Skada har inte åsamkats bolaget.\r\n";
                if (radio_1_3.Checked) sOut += "Det går inte att avgöra om skada har åsamkats bolaget.\r\n";
                if (radio_2_1.Checked) sOut += "Styrelseledamot eller VD har orsakat skadan.\r\n";
                if (radio_2_2.Checked) sOut += "Styrelseledamot eller VD har inte orsakat skadan.\r\n";
                if (radio_2_3.Checked) sOut += "Det går inte att avgöra om styrelseledamot eller VD har orsakat skadan.\r\n";
                if (radio_3_1.Checked) sOut += "Skadan har skett på grund av oaktsamhet eller vårdslöshet.\r\n";
                if (radio_3_2.Checked) sOut += "Skadan har inte skett på grund av oaktsamhet eller vårdslöshet.\r\n";
                if (radio_3_3.Checked) sOut += "Det går inte att avgöra om skadan har skett på grund av oaktsamhet eller vårdslöshet.\r\n";
                if (radio_4_1.Checked) sOut += "Det finns ett tydligt orsakssamband mellan h\u00E4ndelsen och den uppkomna skadan.\r\n";
                if (radio_4_2.Checked) sOut += "Det finns inte ett tydligt orsakssamband mellan h\u00E4ndelsen och den uppkomna skadan.\r\n";
                if (radio_4_3.Checked) sOut += "Det g\u00E5r inte att avgöra om det finns ett tydligt orsakssamband mellan h\u00E4ndelsen och den uppkomna skadan.\r\n";
            }
            // The ansvarsfrihet verdict is written after the detail lines, whether or not those
            // lines were included.
            if (radio_section6_ansvarsfrihet_ok.Checked) sOut += "Ansvarsfrihet tillstyrktes.\r\n";
            if (radio_section6_ansvarsfrihet_neither_ok_or_not.Checked) sOut += "Ansvarsfrihet varken till- eller avstyrktes.\r\n";
            if (radio_section6_ansvarsfrihet_not_ok.Checked) sOut += "Ansvarsfrihet avstyrktes.\r\n";
            sOut += "\r\n";
            // The remarks text is appended last with no trailing newline, so the file ends exactly
            // with txt_section7's content.
            if (radio_section7_remarks.Checked)
            {
                sOut += "Följande anmärkningar lämnades:\r\n";
                sOut += txt_section7.Text;
            }

            // append is false, so an existing file is replaced, and the text is encoded as
            // Windows-1252 (code page 1252) rather than UTF-8.
            using (StreamWriter sw = new StreamWriter(path, false, Encoding.GetEncoding(1252)))
            {
                sw.Write(sOut);
                sw.Close();
            }       
        }
        #endregion

        #region XML

        #region Save

        /// <summary>
        /// Serializes the whole form state as one &lt;data&gt; element whose child element names
        /// are the storage keys. The XML text is placed in a new StringBuilder assigned to this.sb
        /// rather than returned, so callers read sb after this method returns.
        /// </summary>
        private void SaveSettings()
        {
            this.sb = new StringBuilder();

            // A UTF8Encoding without a byte-order mark is set as the writer's encoding. The
            // variable name ascii stands as written.
            UTF8Encoding ascii = new UTF8Encoding(false);
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = ascii;

            using (XmlWriter writer = XmlWriter.Create(this.sb, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("data");

                // msgBoxShown is saved with the answers so it survives beyond the session.
                writer.WriteElementString("msgBoxShown", this.msgBoxShown ? "true" : "false");

                writer.WriteElementString("section_0_OrgNo", this.txtOrgNo.Text);
                writer.WriteElementString("section_0_YearStartDate", this.txtYearStartDate.Text);
                writer.WriteElementString("section_0_YearEndDate", this.txtYearEndDate.Text);
                // SelectedIndex is written as text and is "-1" when no example is selected.
                writer.WriteElementString("section_0_ExampleIndex", this.cbo_section0.SelectedIndex.ToString());

                // Every radio and checkbox is written as its own "true"/"false" element, including
                // unselected ones, so every key is present in each save.
                if (radio_section1_no_errors.Checked) writer.WriteElementString("section_1_no_errors", "true"); else writer.WriteElementString("section_1_no_errors", "false");
                if (radio_section1_errors.Checked) writer.WriteElementString("section_1_errors", "true"); else writer.WriteElementString("section_1_errors", "false");
                if (radio_section1_crucial_error.Checked) writer.WriteElementString("section_1_crucial_error", "true"); else writer.WriteElementString("section_1_crucial_error", "false");
                if (radio_section1_no_crucial_error.Checked) writer.WriteElementString("section_1_no_crucial_error", "true"); else writer.WriteElementString("section_1_no_crucial_error", "false");
                writer.WriteElementString("section_1_txt", txt_section1.Text);
                writer.WriteElementString("section_1_amount", txt_section1_amount.Text);

                if (radio_section2_no_errors.Checked) writer.WriteElementString("section_2_no_errors", "true"); else writer.WriteElementString("section_2_no_errors", "false");
                if (radio_section2_errors.Checked) writer.WriteElementString("section_2_errors", "true"); else writer.WriteElementString("section_2_errors", "false");
                if (radio_section2_no_evidence.Checked) writer.WriteElementString("section_2_no_evidence", "true"); else writer.WriteElementString("section_2_no_evidence", "false");
                writer.WriteElementString("section_2_txt", txt_section2.Text);
                writer.WriteElementString("section_2_amount", txt_section2_amount.Text);
                if (radio_section2_crucial_error.Checked) writer.WriteElementString("section_2_crucial_error", "true"); else writer.WriteElementString("section_2_crucial_error", "false");
                if (radio_section2_no_crucial_error.Checked) writer.WriteElementString("section_2_no_crucial_error", "true"); else writer.WriteElementString("section_2_no_crucial_error", "false");
                if (chk_section_2_RR.Checked) writer.WriteElementString("section_2_RR", "true"); else writer.WriteElementString("section_2_RR", "false");
                if (chk_section_2_BR.Checked) writer.WriteElementString("section_2_BR", "true"); else writer.WriteElementString("section_2_BR", "false");

                if (radio_section4_need_for_information.Checked) writer.WriteElementString("section_4_need_for_information", "true"); else writer.WriteElementString("section_4_need_for_information", "false");
                if (radio_section4_no_need_for_information.Checked) writer.WriteElementString("section_4_no_need_for_information", "true"); else writer.WriteElementString("section_4_no_need_for_information", "false");
                writer.WriteElementString("section_4_special_information", txt_section4_special_information.Text);
                // The continuing-operations text is stored here even though AutoGenerateText does
                // not use it.
                writer.WriteElementString("section_4_fortsatt_drift", this.txt_section4_fortsatt_drift.Text);
                writer.WriteElementString("section_4_general_information", txt_section4_general_information.Text);

                if (radio_section5_resultatdisposition_ok.Checked) writer.WriteElementString("section_5_resultatdisposition_ok", "true"); else writer.WriteElementString("section_5_resultatdisposition_ok", "false");
                if (radio_section5_resultatdisposition_not_ok.Checked) writer.WriteElementString("section_5_resultatdisposition_not_ok", "true"); else writer.WriteElementString("section_5_resultatdisposition_not_ok", "false");
                if (radio_section5_resultatdisposition_neither_ok_or_not.Checked) writer.WriteElementString("section_5_resultatdisposition_neither_ok_or_not", "true"); else writer.WriteElementString("section_5_resultatdisposition_neither_ok_or_not", "false");
                writer.WriteElementString("section_5_txt", txt_section5.Text);

                // The twelve liability-question radios map radio_n_m to the element section_6_n_m.
                if (radio_1_1.Checked) writer.WriteElementString("section_6_1_1", "true"); else writer.WriteElementString("section_6_1_1", "false");
                if (radio_1_2.Checked) writer.WriteElementString("section_6_1_2", "true"); else writer.WriteElementString("section_6_1_2", "false");
                if (radio_1_3.Checked) writer.WriteElementString("section_6_1_3", "true"); else writer.WriteElementString("section_6_1_3", "false");
                if (radio_2_1.Checked) writer.WriteElementString("section_6_2_1", "true"); else writer.WriteElementString("section_6_2_1", "false");
                if (radio_2_2.Checked) writer.WriteElementString("section_6_2_2", "true"); else writer.WriteElementString("section_6_2_2", "false");
                if (radio_2_3.Checked) writer.WriteElementString("section_6_2_3", "true"); else writer.WriteElementString("section_6_2_3", "false");
                if (radio_3_1.Checked) writer.WriteElementString("section_6_3_1", "true"); else writer.WriteElementString("section_6_3_1", "false");
                if (radio_3_2.Checked) writer.WriteElementString("section_6_3_2", "true"); else writer.WriteElementString("section_6_3_2", "false");
                if (radio_3_3.Checked) writer.WriteElementString("section_6_3_3", "true"); else writer.WriteElementString("section_6_3_3", "false");
                if (radio_4_1.Checked) writer.WriteElementString("section_6_4_1", "true"); else writer.WriteElementString("section_6_4_1", "false");
                if (radio_4_2.Checked) writer.WriteElementString("section_6_4_2", "true"); else writer.WriteElementString("section_6_4_2", "false");
                if (radio_4_3.Checked) writer.WriteElementString("section_6_4_3", "true"); else writer.WriteElementString("section_6_4_3", "false");
                if (radio_section6_ansvarsfrihet_ok.Checked) writer.WriteElementString("section_6_ansvarsfrihet_ok", "true"); else writer.WriteElementString("section_6_ansvarsfrihet_ok", "false");
                if (radio_section6_ansvarsfrihet_neither_ok_or_not.Checked) writer.WriteElementString("section_6_ansvarsfrihet_neither_ok_or_not", "true"); else writer.WriteElementString("section_6_ansvarsfrihet_neither_ok_or_not", "false");
                if (radio_section6_ansvarsfrihet_not_ok.Checked) writer.WriteElementString("section_6_ansvarsfrihet_not_ok", "true"); else writer.WriteElementString("section_6_ansvarsfrihet_not_ok", "false");

                if (radio_section7_no_remarks.Checked) writer.WriteElementString("section_7_no_remarks", "true"); else writer.WriteElementString("section_7_no_remarks", "false");
                if (radio_section7_remarks.Checked) writer.WriteElementString("section_7_remarks", "true"); else writer.WriteElementString("section_7_remarks", "false");

                // The remark index is stored alongside the remark text, so both the combo choice
                // and any edited text are kept. The value is "-1" when no remark is selected.
                writer.WriteElementString("section_7_RemarksIndex", combo_section7_remarks.SelectedIndex.ToString());
                writer.WriteElementString("section_7_txt", txt_section7.Text);
                if (chkMultipleRemarks.Checked) writer.WriteElementString("section_7_multipleremarks", "true"); else writer.WriteElementString("section_7_multipleremarks", "false");

                // The edit mode and all sixteen result texts are saved in either mode. Note that
                // the fortsatt drift tags use the shorter form 1FortsDrift rather than the control
                // name.
                if (chk_edit_result.Checked) writer.WriteElementString("result_edit_result", "true"); else writer.WriteElementString("result_edit_result", "false");
                writer.WriteElementString("result_result_1GrundR", result_1GrundR.Text);
                writer.WriteElementString("result_result_1GrundT", result_1GrundT.Text);
                writer.WriteElementString("result_result_1UttR", result_1UttR.Text);
                writer.WriteElementString("result_result_1UttT", result_1UttT.Text);
                writer.WriteElementString("result_result_1FortsDriftR", result_1FortsattDriftR.Text);
                writer.WriteElementString("result_result_1FortsDriftT", result_1FortsattDriftT.Text);
                writer.WriteElementString("result_result_1SarskildUppR", result_1SarskildUppR.Text);
                writer.WriteElementString("result_result_1SarskildUppT", result_1SarskildUppT.Text);
                writer.WriteElementString("result_result_1OvrigUppR", result_1OvrigUppR.Text);
                writer.WriteElementString("result_result_1OvrigUppT", result_1OvrigUppT.Text);
                writer.WriteElementString("result_result_2GrundR", result_2GrundR.Text);
                writer.WriteElementString("result_result_2GrundT", result_2GrundT.Text);
                writer.WriteElementString("result_result_2UttR", result_2UttR.Text);
                writer.WriteElementString("result_result_2UttT", result_2UttT.Text);
                writer.WriteElementString("result_result_2AnmR", result_2AnmR.Text);
                writer.WriteElementString("result_result_2AnmT", result_2AnmT.Text);

                // Closing the root element and the document completes the XML in sb before the
                // using block disposes the writer.
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
