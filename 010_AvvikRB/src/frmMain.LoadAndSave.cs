/*
 * Moves the dialog's state between three places: an XML settings string, the WinForms controls,
 * and the qualified-opininion model held by the audit storage unit. LoadSettings walks the XML and
 * pushes the text of each known element into its control. SaveDataToAuditorsReport refreshes the
 * result text boxes and writes them, each with a use-block flag, into that model. SaveData is
 * reached from the closing handler and runs SaveSettings and then SaveDataToAuditorsReport, but
 * only while IsDirty is set, and it asks the user first unless btnCloseCalled was raised. The
 * button handlers, Reset and the shared SetDirty handler change the IsDirty flag that gates this
 * saving.
 */
namespace AvvikRB
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;

    public partial class frmMain: System.Windows.Forms.UserControl
    {
        #region Methods

        /// <summary>
        /// Restores the controls from the XML in the settings field, one element at a time.
        /// Elements are matched by name only, so nesting does not matter, but a later element for
        /// the same control overwrites an earlier one, and names without a case are skipped. Any
        /// exception ends the loop early and is swallowed by the empty catch. Examples are
        /// malformed XML, a null settings value or a non-numeric index. Controls handled before the
        /// failure keep their new values, the rest keep what they had, and nothing is reported.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                // StringReader wraps the in-memory string so XmlReader can parse it without a
                // file. A null settings value makes the StringReader constructor throw, which the
                // catch absorbs, so every control stays unchanged.
                using (XmlReader reader = XmlReader.Create(new StringReader(settings)))
                {
                    // Read visits every node in document order, including text, whitespace and end
                    // tags, so the element test below filters out everything except start tags.
                    while (reader.Read())
                    {
                        // Only detect start elements.
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // Most cases call ReadString, which consumes the element's text and
                            // leaves the reader on its end tag; the next Read then moves past it.
                            // An empty element such as <section_1_txt/> yields "", which clears a
                            // text box and counts as false for the boolean cases.
                            switch (reader.Name)
                            {
                                case "msgBoxShown":
                                    // Boolean elements use an exact, case-sensitive match. Only
                                    // "true" sets the flag, while "True", "1" or an empty element
                                    // all give false.
                                    if (reader.ReadString() == "true") { msgBoxShown = true; }
                                    else { msgBoxShown = false; } 
                                    break;
                                case "section_0_OrgNo":
                                    this.txtOrgNo.Text = reader.ReadString();
                                    break;
                                case "section_0_YearStartDate":
									// The stored text of this element is not read; the box is
									// always filled from startDateFromApp, and the end date below
									// likewise from endDateFromApp. Without ReadString the reader
									// stays on the start tag, and the next Read steps into the
									// element's text node, which the element test then ignores.
									this.txtYearStartDate.Text = startDateFromApp;
                                    break;
                                case "section_0_YearEndDate":
									this.txtYearEndDate.Text = endDateFromApp;
                                    break;
								case "section_0_ExampleIndex":
                                    // Int32.Parse throws FormatException on non-numeric text, and
                                    // SelectedIndex throws ArgumentOutOfRangeException for an
                                    // index outside the items, apart from -1, which clears the
                                    // selection. Either exception aborts the rest of the load
                                    // through the catch. A value of "0" selects the first item.
                                    cbo_section0.SelectedIndex = Int32.Parse(reader.ReadString());
                                    break;
                                case "section_1_no_errors":
                                    // Setting a WinForms radio button's Checked to true clears the
                                    // other radio buttons in the same container. So for a pair
                                    // such as section_1_no_errors and section_1_errors, the
                                    // element read last decides which one stays selected, while a
                                    // "false" element only unchecks its own button.
                                    if (reader.ReadString() == "true") { this.radio_section1_no_errors.Checked = true; }
                                    else { this.radio_section1_no_errors.Checked = false; }
                                    break;
                                case "section_1_errors":
                                    if (reader.ReadString() == "true") { this.radio_section1_errors.Checked = true; }
                                    else { this.radio_section1_errors.Checked = false; }
                                    break;
                                case "section_1_txt":
                                    // Text elements are copied verbatim. XmlReader has already
                                    // turned entities such as &amp; back into characters, so the
                                    // box shows the unescaped text.
                                    this.txt_section1.Text = reader.ReadString();
                                    break;
								case "section_1_amount":
                                    this.txt_section1_amount.Text = reader.ReadString();
                                    break;
                                case "section_1_crucial_error":
                                    if (reader.ReadString() == "true") { this.radio_section1_crucial_error.Checked = true; }
                                    else { this.radio_section1_crucial_error.Checked = false; }
                                    break;
                                case "section_1_no_crucial_error":
                                    if (reader.ReadString() == "true") { this.radio_section1_no_crucial_error.Checked = true; }
                                    else { this.radio_section1_no_crucial_error.Checked = false; }
                                    break;
                                case "section_2_no_errors":
                                    if (reader.ReadString() == "true") { this.radio_section2_no_errors.Checked = true; }
                                    else { this.radio_section2_no_errors.Checked = false; }
                                    break;
                                case "section_2_errors":
                                    if (reader.ReadString() == "true") { this.radio_section2_errors.Checked = true; }
                                    else { this.radio_section2_errors.Checked = false; }
                                    break;
                                case "section_2_no_evidence":
                                    if (reader.ReadString() == "true") { this.radio_section2_no_evidence.Checked = true; }
                                    else { this.radio_section2_no_evidence.Checked = false; }
                                    break;
                                case "section_2_txt":
                                    this.txt_section2.Text = reader.ReadString();
                                    break;
								case "section_2_amount":
                                    this.txt_section2_amount.Text = reader.ReadString();
                                    break;
                                case "section_2_crucial_error":
                                    if (reader.ReadString() == "true") { this.radio_section2_crucial_error.Checked = true; }
                                    else { this.radio_section2_crucial_error.Checked = false; }
                                    break;
                                case "section_2_no_crucial_error":
                                    if (reader.ReadString() == "true") { this.radio_section2_no_crucial_error.Checked = true; }
                                    else { this.radio_section2_no_crucial_error.Checked = false; }
                                    break;
                                case "section_2_RR":
                                    // Check boxes do not affect each other, so section_2_RR and
                                    // section_2_BR each set only their own box, in whatever order
                                    // they appear.
                                    if (reader.ReadString() == "true") { this.chk_section_2_RR.Checked = true; }
                                    else { this.chk_section_2_RR.Checked = false; }
                                    break;
                                case "section_2_BR":
                                    if (reader.ReadString() == "true") { this.chk_section_2_BR.Checked = true; }
                                    else { this.chk_section_2_BR.Checked = false; }
                                    break;
                                case "section_4_need_for_information":
                                    if (reader.ReadString() == "true") { this.radio_section4_need_for_information.Checked = true; }
                                    else { this.radio_section4_need_for_information.Checked = false; }
                                    break;
                                case "section_4_no_need_for_information":
                                    if (reader.ReadString() == "true") { this.radio_section4_no_need_for_information.Checked = true; }
                                    else { this.radio_section4_no_need_for_information.Checked = false; }
                                    break;
                                case "section_4_fortsatt_drift":
                                    this.txt_section4_fortsatt_drift.Text = reader.ReadString();
                                    break;
                                case "section_4_special_information":
                                    this.txt_section4_special_information.Text = reader.ReadString();
                                    break;
                                case "section_4_general_information":
                                    this.txt_section4_general_information.Text = reader.ReadString();
                                    break;                        
                                case "section_5_resultatdisposition_ok":
                                    if (reader.ReadString() == "true") { this.radio_section5_resultatdisposition_ok.Checked = true; }
                                    else { this.radio_section5_resultatdisposition_ok.Checked = false; }
                                    break;
                                case "section_5_resultatdisposition_not_ok":
                                    if (reader.ReadString() == "true") { this.radio_section5_resultatdisposition_not_ok.Checked = true; }
                                    else { this.radio_section5_resultatdisposition_not_ok.Checked = false; }
                                    break;
                                case "section_5_resultatdisposition_neither_ok_or_not":
                                    if (reader.ReadString() == "true") { this.radio_section5_resultatdisposition_neither_ok_or_not.Checked = true; }
                                    else { this.radio_section5_resultatdisposition_neither_ok_or_not.Checked = false; }
                                    break;
                                case "section_5_txt":
                                    this.txt_section5.Text = reader.ReadString();
                                    break;
                                case "section_6_1_1":
                                    // Each section_6_N_M element maps to radio_N_M. When the three
                                    // options of a group share a container, the last "true" among
                                    // them is the one left checked.
                                    if (reader.ReadString() == "true") { this.radio_1_1.Checked = true; }
                                    else { this.radio_1_1.Checked = false; }
                                    break;
                                case "section_6_1_2":
                                    if (reader.ReadString() == "true") { this.radio_1_2.Checked = true; }
                                    else { this.radio_1_2.Checked = false; }
                                    break;
                                case "section_6_1_3":
                                    if (reader.ReadString() == "true") { this.radio_1_3.Checked = true; }
                                    else { this.radio_1_3.Checked = false; }
                                    break;
                                case "section_6_2_1":
                                    if (reader.ReadString() == "true") { this.radio_2_1.Checked = true; }
                                    else { this.radio_2_1.Checked = false; }
                                    break;
                                case "section_6_2_2":
                                    if (reader.ReadString() == "true") { this.radio_2_2.Checked = true; }
                                    else { this.radio_2_2.Checked = false; }
                                    break;
                                case "section_6_2_3":
                                    if (reader.ReadString() == "true") { this.radio_2_3.Checked = true; }
                                    else { this.radio_2_3.Checked = false; }
                                    break;
                                case "section_6_3_1":
                                    if (reader.ReadString() == "true") { this.radio_3_1.Checked = true; }
                                    else { this.radio_3_1.Checked = false; }
                                    break;
                                case "section_6_3_2":
                                    if (reader.ReadString() == "true") { this.radio_3_2.Checked = true; }
                                    else { this.radio_3_2.Checked = false; }
                                    break;
                                case "section_6_3_3":
                                    if (reader.ReadString() == "true") { this.radio_3_3.Checked = true; }
                                    else { this.radio_3_3.Checked = false; }
                                    break;
                                case "section_6_4_1":
                                    if (reader.ReadString() == "true") { this.radio_4_1.Checked = true; }
                                    else { this.radio_4_1.Checked = false; }
                                    break;
                                case "section_6_4_2":
                                    if (reader.ReadString() == "true") { this.radio_4_2.Checked = true; }
                                    else { this.radio_4_2.Checked = false; }
                                    break;
                                case "section_6_4_3":
                                    if (reader.ReadString() == "true") { this.radio_4_3.Checked = true; }
                                    else { this.radio_4_3.Checked = false; }
                                    break;
                                case "section_6_ansvarsfrihet_ok":
                                    if (reader.ReadString() == "true") { this.radio_section6_ansvarsfrihet_ok.Checked = true; }
                                    else { this.radio_section6_ansvarsfrihet_ok.Checked = false; }
                                    break;
                                case "section_6_ansvarsfrihet_neither_ok_or_not":
                                    if (reader.ReadString() == "true") { this.radio_section6_ansvarsfrihet_neither_ok_or_not.Checked = true; }
                                    else { this.radio_section6_ansvarsfrihet_neither_ok_or_not.Checked = false; }
                                    break;
                                case "section_6_ansvarsfrihet_not_ok":
                                    if (reader.ReadString() == "true") { this.radio_section6_ansvarsfrihet_not_ok.Checked = true; }
                                    else { this.radio_section6_ansvarsfrihet_not_ok.Checked = false; }
                                    break;
                                case "section_7_no_remarks":
                                    if (reader.ReadString() == "true") { this.radio_section7_no_remarks.Checked = true; }
                                    else { this.radio_section7_no_remarks.Checked = false; }
                                    break;
                                case "section_7_remarks":
                                    if (reader.ReadString() == "true") { this.radio_section7_remarks.Checked = true; }
                                    else { this.radio_section7_remarks.Checked = false; }
                                    break;
                                case "section_7_RemarksIndex":
                                    // Follows the same parsing rules as section_0_ExampleIndex. A
                                    // value such as "2" selects the third remark, and a bad or
                                    // out-of-range value stops the load at this element.
                                    combo_section7_remarks.SelectedIndex = Int32.Parse(reader.ReadString());
                                    break;
                                case "section_7_txt":
                                    this.txt_section7.Text = reader.ReadString();
                                    break;
                                case "section_7_multipleremarks":
                                    if (reader.ReadString() == "true") { chkMultipleRemarks.Checked = true; }
                                    else { chkMultipleRemarks.Checked = false; }
                                    break;
                                case "result_edit_result":
                                    if (reader.ReadString() == "true") { this.chk_edit_result.Checked = true; }
                                    else { this.chk_edit_result.Checked = false; }
                                    break;
                                case "result_result_1GrundR":
                                    // The result_result_* elements restore the result text boxes
                                    // as stored. SaveDataToAuditorsReport later copies these same
                                    // boxes into the m1 to m14, m21 and m22 text blocks.
                                    this.result_1GrundR.Text = reader.ReadString();
                                    break;
                                case "result_result_1GrundT":
                                    this.result_1GrundT.Text = reader.ReadString();
                                    break;
                                case "result_result_1UttR":
                                    this.result_1UttR.Text = reader.ReadString();
                                    break;
                                case "result_result_1UttT":
                                    this.result_1UttT.Text = reader.ReadString();
                                    break;
                                // The element names for these two boxes use FortsDrift while the
                                // controls use FortsattDrift, so renaming either side means
                                // changing this pair of strings together.
                                case "result_result_1FortsDriftR":
                                    this.result_1FortsattDriftR.Text = reader.ReadString();
                                    break;
                                case "result_result_1FortsDriftT":
                                    this.result_1FortsattDriftT.Text = reader.ReadString();
                                    break;
                                case "result_result_1SarskildUppR":
                                    this.result_1SarskildUppR.Text = reader.ReadString();
                                    break;
                                case "result_result_1SarskildUppT":
                                    this.result_1SarskildUppT.Text = reader.ReadString();
                                    break;
                                case "result_result_1OvrigUppR":
                                    this.result_1OvrigUppR.Text = reader.ReadString();
                                    break;
                                case "result_result_1OvrigUppT":
                                    this.result_1OvrigUppT.Text = reader.ReadString();
                                    break;
                                case "result_result_2GrundR":
                                    this.result_2GrundR.Text = reader.ReadString();
                                    break;
                                case "result_result_2GrundT":
                                    this.result_2GrundT.Text = reader.ReadString();
                                    break;
                                case "result_result_2UttR":
                                    this.result_2UttR.Text = reader.ReadString();
                                    break;
                                case "result_result_2UttT":
                                    this.result_2UttT.Text = reader.ReadString();
                                    break;
                                case "result_result_2AnmR":
                                    this.result_2AnmR.Text = reader.ReadString();
                                    break;
                                case "result_result_2AnmT":
                                    this.result_2AnmT.Text = reader.ReadString();
                                    break;                                                                                                                                                                                                              
                            }
                        }
                    }
                    // Close is called explicitly, and the using block also disposes the reader
                    // when it exits.
                    reader.Close();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes the result text boxes and several string fields into the qualified-opininion
        /// model of the storage unit. Each mN-textblock string model gets a text, and the matching
        /// mN-use-block boolean model is set to whether that text is non-empty, so an empty box
        /// both stores "" and switches its block off. Nothing is written when the model path does
        /// not resolve. Each lookup except user-input is cast with as and used directly. A missing
        /// model, or one of another type, gives null, and the following Value assignment throws
        /// NullReferenceException, which SaveData catches and reports.
        /// </summary>
        public void SaveDataToAuditorsReport()
        {
            // UpdateSections, and SetResult when bResultIsLocked is set, run before any box is
            // read, so whatever those calls put into the result boxes is what gets stored. With
            // the lock off, SetResult is skipped and the boxes are stored as they stand.
            this.UpdateSections();
            if (this.bResultIsLocked) SetResult();

            AuditStorageUnit.TAuditStorageUnit storageUnit = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetAuditStorageUnitQu();
            // The path selects the first years element under root and then the qualified-opininion
            // node inside its report data. The string must match the model's node names exactly.
            MvModelUnit.TMd _tmpPth = MvUtilsUnit.TMvUtil.GetModel(storageUnit, "/root/years[1]/report-data/audit-report-data/qualified-opininion");

            // A null model means the path was not found, and the method then returns without
            // writing anything and without signalling it.
            if (_tmpPth != null)
            {
                // The pairs m1 to m8 take the section 1 result boxes (Grund, Utt, SarskildUpp and
                // OvrigUpp, each R then T), and m9 to m14 take the section 2 boxes (Grund, Utt and
                // Anm). The number-to-box mapping is fixed only here, so moving a box means
                // changing its number in this method.
                MvModelUnit.TStrMd m1_txt = ((_tmpPth.FindModel("m1-textblock", false) as MvModelUnit.TStrMd));
                m1_txt.Value = this.result_1GrundR.Text;
                // For example, if result_1GrundR holds "abc", then "abc" is stored and
                // m1-use-block is set true; if it holds "", then "" is stored and the flag is set
                // false. Both branches look up the same model and differ only in the value
                // written.
                if (this.result_1GrundR.Text != "")
                {
                    MvModelUnit.TBoolMd m1_blck = ((_tmpPth.FindModel("m1-use-block", false) as MvModelUnit.TBoolMd));
                    m1_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m1_blck = ((_tmpPth.FindModel("m1-use-block", false) as MvModelUnit.TBoolMd));
                    m1_blck.Value = false;
                }        


                MvModelUnit.TStrMd m2_txt = ((_tmpPth.FindModel("m2-textblock", false) as MvModelUnit.TStrMd));
                m2_txt.Value = this.result_1GrundT.Text;
                if (this.result_1GrundT.Text != "")
                {
                    MvModelUnit.TBoolMd m2_blck = ((_tmpPth.FindModel("m2-use-block", false) as MvModelUnit.TBoolMd));
                    m2_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m2_blck = ((_tmpPth.FindModel("m2-use-block", false) as MvModelUnit.TBoolMd));
                    m2_blck.Value = false;
                }

                MvModelUnit.TStrMd m3_txt = ((_tmpPth.FindModel("m3-textblock", false) as MvModelUnit.TStrMd));
                m3_txt.Value = this.result_1UttR.Text;
                if (this.result_1UttR.Text != "")
                {
                    MvModelUnit.TBoolMd m3_blck = ((_tmpPth.FindModel("m3-use-block", false) as MvModelUnit.TBoolMd));
                    m3_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m3_blck = ((_tmpPth.FindModel("m3-use-block", false) as MvModelUnit.TBoolMd));
                    m3_blck.Value = false;
                }

                MvModelUnit.TStrMd m4_txt = ((_tmpPth.FindModel("m4-textblock", false) as MvModelUnit.TStrMd));
                m4_txt.Value = this.result_1UttT.Text;
                if (this.result_1UttT.Text != "")
                {
                    MvModelUnit.TBoolMd m4_blck = ((_tmpPth.FindModel("m4-use-block", false) as MvModelUnit.TBoolMd));
                    m4_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m4_blck = ((_tmpPth.FindModel("m4-use-block", false) as MvModelUnit.TBoolMd));
                    m4_blck.Value = false;
                }

                MvModelUnit.TStrMd m5_txt = ((_tmpPth.FindModel("m5-textblock", false) as MvModelUnit.TStrMd));
                m5_txt.Value = this.result_1SarskildUppR.Text;
                if (this.result_1SarskildUppR.Text != "")
                {
                    MvModelUnit.TBoolMd m5_blck = ((_tmpPth.FindModel("m5-use-block", false) as MvModelUnit.TBoolMd));
                    m5_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m5_blck = ((_tmpPth.FindModel("m5-use-block", false) as MvModelUnit.TBoolMd));
                    m5_blck.Value = false;
                }

                MvModelUnit.TStrMd m6_txt = ((_tmpPth.FindModel("m6-textblock", false) as MvModelUnit.TStrMd));
                m6_txt.Value = this.result_1SarskildUppT.Text;
                if (this.result_1SarskildUppT.Text != "")
                {
                    MvModelUnit.TBoolMd m6_blck = ((_tmpPth.FindModel("m6-use-block", false) as MvModelUnit.TBoolMd));
                    m6_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m6_blck = ((_tmpPth.FindModel("m6-use-block", false) as MvModelUnit.TBoolMd));
                    m6_blck.Value = false;
                }

                MvModelUnit.TStrMd m7_txt = ((_tmpPth.FindModel("m7-textblock", false) as MvModelUnit.TStrMd));
                m7_txt.Value = this.result_1OvrigUppR.Text;
                if (this.result_1OvrigUppR.Text != "")
                {
                    MvModelUnit.TBoolMd m7_blck = ((_tmpPth.FindModel("m7-use-block", false) as MvModelUnit.TBoolMd));
                    m7_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m7_blck = ((_tmpPth.FindModel("m7-use-block", false) as MvModelUnit.TBoolMd));
                    m7_blck.Value = false;
                }

                MvModelUnit.TStrMd m8_txt = ((_tmpPth.FindModel("m8-textblock", false) as MvModelUnit.TStrMd));
                m8_txt.Value = this.result_1OvrigUppT.Text;
                if (this.result_1OvrigUppT.Text != "")
                {
                    MvModelUnit.TBoolMd m8_blck = ((_tmpPth.FindModel("m8-use-block", false) as MvModelUnit.TBoolMd));
                    m8_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m8_blck = ((_tmpPth.FindModel("m8-use-block", false) as MvModelUnit.TBoolMd));
                    m8_blck.Value = false;
                }

                MvModelUnit.TStrMd m9_txt = ((_tmpPth.FindModel("m9-textblock", false) as MvModelUnit.TStrMd));
                m9_txt.Value = this.result_2GrundR.Text;
                if (this.result_2GrundR.Text != "")
                {
                    MvModelUnit.TBoolMd m9_blck = ((_tmpPth.FindModel("m9-use-block", false) as MvModelUnit.TBoolMd));
                    m9_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m9_blck = ((_tmpPth.FindModel("m9-use-block", false) as MvModelUnit.TBoolMd));
                    m9_blck.Value = false;
                }

                MvModelUnit.TStrMd m10_txt = ((_tmpPth.FindModel("m10-textblock", false) as MvModelUnit.TStrMd));
                m10_txt.Value = this.result_2GrundT.Text;
                if (this.result_2GrundT.Text != "")
                {
                    MvModelUnit.TBoolMd m10_blck = ((_tmpPth.FindModel("m10-use-block", false) as MvModelUnit.TBoolMd));
                    m10_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m10_blck = ((_tmpPth.FindModel("m10-use-block", false) as MvModelUnit.TBoolMd));
                    m10_blck.Value = false;
                }

                MvModelUnit.TStrMd m11_txt = ((_tmpPth.FindModel("m11-textblock", false) as MvModelUnit.TStrMd));
                m11_txt.Value = this.result_2UttR.Text;
                if (this.result_2UttR.Text != "")
                {
                    MvModelUnit.TBoolMd m11_blck = ((_tmpPth.FindModel("m11-use-block", false) as MvModelUnit.TBoolMd));
                    m11_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m11_blck = ((_tmpPth.FindModel("m11-use-block", false) as MvModelUnit.TBoolMd));
                    m11_blck.Value = false;
                }

                MvModelUnit.TStrMd m12_txt = ((_tmpPth.FindModel("m12-textblock", false) as MvModelUnit.TStrMd));
                m12_txt.Value = this.result_2UttT.Text;
                if (this.result_2UttT.Text != "")
                {
                    MvModelUnit.TBoolMd m12_blck = ((_tmpPth.FindModel("m12-use-block", false) as MvModelUnit.TBoolMd));
                    m12_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m12_blck = ((_tmpPth.FindModel("m12-use-block", false) as MvModelUnit.TBoolMd));
                    m12_blck.Value = false;
                }

                MvModelUnit.TStrMd m13_txt = ((_tmpPth.FindModel("m13-textblock", false) as MvModelUnit.TStrMd));
                m13_txt.Value = this.result_2AnmR.Text;
                if (this.result_2AnmR.Text != "")
                {
                    MvModelUnit.TBoolMd m13_blck = ((_tmpPth.FindModel("m13-use-block", false) as MvModelUnit.TBoolMd));
                    m13_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m13_blck = ((_tmpPth.FindModel("m13-use-block", false) as MvModelUnit.TBoolMd));
                    m13_blck.Value = false;
                }

                MvModelUnit.TStrMd m14_txt = ((_tmpPth.FindModel("m14-textblock", false) as MvModelUnit.TStrMd));
                m14_txt.Value = this.result_2AnmT.Text;
                if (this.result_2AnmT.Text != "")
                {
                    MvModelUnit.TBoolMd m14_blck = ((_tmpPth.FindModel("m14-use-block", false) as MvModelUnit.TBoolMd));
                    m14_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m14_blck = ((_tmpPth.FindModel("m14-use-block", false) as MvModelUnit.TBoolMd));
                    m14_blck.Value = false;
                }

                MvModelUnit.TStrMd m15_txt = ((_tmpPth.FindModel("m15-textblock", false) as MvModelUnit.TStrMd));
                m15_txt.Value = this.del1_prolog;
                // del1_prolog and del2_prolog are string fields, not controls. A null value would
                // be stored as null and, because null != "" is true, would still switch the
                // use-block on.
                if (this.del1_prolog != "")
                {
                    MvModelUnit.TBoolMd m15_blck = ((_tmpPth.FindModel("m15-use-block", false) as MvModelUnit.TBoolMd));
                    m15_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m15_blck = ((_tmpPth.FindModel("m15-use-block", false) as MvModelUnit.TBoolMd));
                    m15_blck.Value = false;
                }

                MvModelUnit.TStrMd m16_txt = ((_tmpPth.FindModel("m16-textblock", false) as MvModelUnit.TStrMd));
                m16_txt.Value = this.del2_prolog;
                if (this.del2_prolog != "")
                {
                    MvModelUnit.TBoolMd m16_blck = ((_tmpPth.FindModel("m16-use-block", false) as MvModelUnit.TBoolMd));
                    m16_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m16_blck = ((_tmpPth.FindModel("m16-use-block", false) as MvModelUnit.TBoolMd));
                    m16_blck.Value = false;
                }

                MvModelUnit.TStrMd m17_txt = ((_tmpPth.FindModel("m17-textblock", false) as MvModelUnit.TStrMd));
                // m17 to m20 take strInledning_Del_1, strRevisors_Ansvar_Del_1 and their Del_2
                // counterparts. Their use-blocks are switched on unconditionally, even when the
                // string is empty.
                m17_txt.Value = this.strInledning_Del_1;
                MvModelUnit.TBoolMd m17_blck = ((_tmpPth.FindModel("m17-use-block", false) as MvModelUnit.TBoolMd));
                m17_blck.Value = true;

                MvModelUnit.TStrMd m18_txt = ((_tmpPth.FindModel("m18-textblock", false) as MvModelUnit.TStrMd));
                m18_txt.Value = this.strRevisors_Ansvar_Del_1;
                MvModelUnit.TBoolMd m18_blck = ((_tmpPth.FindModel("m18-use-block", false) as MvModelUnit.TBoolMd));
                m18_blck.Value = true;

                MvModelUnit.TStrMd m19_txt = ((_tmpPth.FindModel("m19-textblock", false) as MvModelUnit.TStrMd));
                m19_txt.Value = this.strInledning_Del_2;
                MvModelUnit.TBoolMd m19_blck = ((_tmpPth.FindModel("m19-use-block", false) as MvModelUnit.TBoolMd));
                m19_blck.Value = true;

                MvModelUnit.TStrMd m20_txt = ((_tmpPth.FindModel("m20-textblock", false) as MvModelUnit.TStrMd));
                m20_txt.Value = this.strRevisors_Ansvar_Del_2;
                MvModelUnit.TBoolMd m20_blck = ((_tmpPth.FindModel("m20-use-block", false) as MvModelUnit.TBoolMd));
                m20_blck.Value = true;

                MvModelUnit.TStrMd m21_txt = ((_tmpPth.FindModel("m21-textblock", false) as MvModelUnit.TStrMd));
                m21_txt.Value = this.result_1FortsattDriftR.Text;
                if (this.result_1FortsattDriftR.Text != "")
                {
                    MvModelUnit.TBoolMd m21_blck = ((_tmpPth.FindModel("m21-use-block", false) as MvModelUnit.TBoolMd));
                    m21_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m21_blck = ((_tmpPth.FindModel("m21-use-block", false) as MvModelUnit.TBoolMd));
                    m21_blck.Value = false;
                }

                MvModelUnit.TStrMd m22_txt = ((_tmpPth.FindModel("m22-textblock", false) as MvModelUnit.TStrMd));
                m22_txt.Value = this.result_1FortsattDriftT.Text;
                // m22 has a second condition: its block is switched off when
                // result_1FortsattDriftT equals FortsDriftDefaultText, the same constant Reset
                // puts into txt_section4_fortsatt_drift. So the default wording is still stored as
                // text but leaves the block unused. The comparison is exact and case-sensitive.
                if (this.result_1FortsattDriftT.Text != "" && this.result_1FortsattDriftT.Text != FortsDriftDefaultText)
                {
                    MvModelUnit.TBoolMd m22_blck = ((_tmpPth.FindModel("m22-use-block", false) as MvModelUnit.TBoolMd));
                    m22_blck.Value = true;
                }
                else
                {
                    MvModelUnit.TBoolMd m22_blck = ((_tmpPth.FindModel("m22-use-block", false) as MvModelUnit.TBoolMd));
                    m22_blck.Value = false;
                }

                MvModelUnit.TStrMd m23_txt = ((_tmpPth.FindModel("m23-textblock", false) as MvModelUnit.TStrMd));
                // m23, m24 and m25 are always cleared to "", and their use-block flags are left as
                // they were.
                m23_txt.Value = "";
                MvModelUnit.TStrMd m24_txt = ((_tmpPth.FindModel("m24-textblock", false) as MvModelUnit.TStrMd));
                m24_txt.Value = "";

                MvModelUnit.TStrMd m25_txt = ((_tmpPth.FindModel("m25-textblock", false) as MvModelUnit.TStrMd));
                m25_txt.Value = "";

                // user-input is the only lookup checked for null, so the method tolerates its
                // absence. When present it must be a string model, or the as cast gives null and
                // the assignment throws. The current contents of sb are stored through ToString.
                MvModelUnit.TMd usr_txt = _tmpPth.FindModel("user-input", false);
                if (usr_txt != null) { (usr_txt as MvModelUnit.TStrMd).Value = sb.ToString(); }
            }
        }

        /// <summary>
        /// Returns the text after a named parameter in the first argument that contains it,
        /// ignoring case, or "" when no argument does. For example, with arglist {"/a", "-Id=42"}
        /// and Parameter "id=", the first element has no match. In the second, LastIndexOf gives 1
        /// and the length is 3, so Substring(4) returns "42". Later arguments are never examined
        /// once one matches.
        /// </summary>
        private string GetOneParam(string[] arglist, string Parameter)
        {
            // Count() is the LINQ extension, so System.Linq is needed; on an array it gives the
            // length. A null arglist throws, and an empty one returns "".
            for (int i = 0; i < arglist.Count(); i++)
            {
                int idx = arglist[i].ToUpper().IndexOf(Parameter.ToUpper());
                if (idx >= 0)
                {
                    int Size = 0;
                    int linlen = Parameter.Length;
                    // The cut uses the last occurrence in that argument. So "-id=x-id=7" with
                    // "id=" gives LastIndexOf 6, plus 3 is 9, and the result is "7", not "x-id=7".
                    Size = arglist[i].LastIndexOf(Parameter, StringComparison.OrdinalIgnoreCase);
                    string result = arglist[i].Substring(Size + linlen);
                    return result;
                }
            }
            return "";
        }

        /// <summary>
        /// Regenerates the result texts only when IsDirty is set and the user answers Yes.
        /// Confirming sets bResultIsLocked, so SaveDataToAuditorsReport will also call SetResult
        /// while that flag stays set. It then unchecks chk_edit_result so the regenerated text is
        /// not left open for editing. IsDirty is not cleared here, so a later close still goes on
        /// to save.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (this.IsDirty)
            {
                System.Windows.Forms.DialogResult result = new DialogResult();
                result = System.Windows.Forms.MessageBox.Show("Texterna kommer att uppdateras och återställas. Vill du fortsätta?", "Guide för revisionsberättelse", MessageBoxButtons.YesNo);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    bResultIsLocked = true;
                    SetResult();

                    // Behöver återställa editieringsknappen, den skulle ju låta användaren editera direkt efter
                    // att ha uppdaterat till origialvärden.
                    chk_edit_result.Checked = false;
                }
                else { return; }
            }
            else
            { 
                // Dirty är false, inga ändringar har skett.
                System.Windows.Forms.MessageBox.Show("Inga ändringar har identifierats.", "Guide för revisionsberättelse", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Closing always goes through SaveData. The close is not cancelled here, whatever the user
        /// answers and even when saving fails.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// Does nothing unless IsDirty is set. When btnCloseCalled is false it asks the user first
        /// and returns on No; when true it saves without asking and clears the flag, so the next
        /// call asks again. SaveSettings runs before SaveDataToAuditorsReport, and IsDirty is
        /// cleared only when both finish. An exception from either shows its message, calls
        /// Application.Exit and leaves IsDirty set.
        /// </summary>
        private void SaveData()
        {
            if (this.IsDirty)
            {
                System.Windows.Forms.DialogResult result = new DialogResult();                
                if (!this.btnCloseCalled)
                {
                    result = System.Windows.Forms.MessageBox.Show("Vill du spara gjorda ändringar?", "Guide för revisionsberättelse", MessageBoxButtons.YesNo);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        try
                        {
                            // If SaveSettings succeeds and SaveDataToAuditorsReport then throws,
                            // the settings are already stored even though the report model was not
                            // fully written.
                            SaveSettings();
                            SaveDataToAuditorsReport();
                            IsDirty = false;
                        }
                        catch (System.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show("Det gick inte att överföra noteringarna till revisionsberättelsen:\r\n" + ex.Message, "Guide för revisionsberättelse - fel", MessageBoxButtons.OK);
                            System.Windows.Forms.Application.Exit();
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // The flag is cleared before saving, so it stays cleared even if the save
                    // below throws.
                    this.btnCloseCalled = false;

                    try
                    {
                        SaveSettings();
                        SaveDataToAuditorsReport();
                        IsDirty = false;
                    }
                    catch (System.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show("Det gick inte att överföra noteringarna till revisionsberättelsen:\r\n" + ex.Message, "Guide för revisionsberättelse - fel", MessageBoxButtons.OK);
                        System.Windows.Forms.Application.Exit();
                    }
                }
            }
        }
        
        /// <summary>
        /// Shared handler with the standard event signature, so any control's change event can be
        /// attached to it. It ignores sender and arguments and only raises IsDirty, which later
        /// makes SaveData act.
        /// </summary>
        private void SetDirty(object sender, EventArgs e)
        {
            IsDirty = true;
        }

        /// <summary>
        /// Calls Reset only on Yes; No leaves every control and IsDirty untouched.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult result = new DialogResult();
            result = System.Windows.Forms.MessageBox.Show("Är du säker på att du vill nollställa dialogen?", "Guide för revisionsberättelse", MessageBoxButtons.YesNo);
            if (result == System.Windows.Forms.DialogResult.Yes) {
                Reset();
            }
        }

        /// <summary>
        /// Returns true only when Section1, Section2, Section4, Section5, Section6 and Section7 are
        /// all enabled; a single disabled one gives false.
        /// </summary>
        private bool AllSectionsEnabled() {
            if( Section1.Enabled &&
                Section2.Enabled &&
                Section4.Enabled &&
                Section5.Enabled &&
                Section6.Enabled &&
                Section7.Enabled) return true;
            else return false;
        }

        /// <summary>
        /// Returns the dialog to its starting state: it clears texts, sets default radio and check
        /// box choices, removes the section images and disables navigation items 2 to 6 of
        /// vNavPane1. The loop runs i = 2, 3, 4, 5, 6, so items 0 and 1 stay enabled, and vNavPane1
        /// needs at least seven items or Items[6] throws. IsDirty is set at the end.
        /// </summary>
        private void Reset()
        {
            msgBoxShown = false;

            // Section 1
            this.txt_section1_amount.Text = "";
            this.txt_section1.Text = "";
            this.radio_section1_crucial_error.Checked = false;  
            this.radio_section1_crucial_error.Checked = true;

            // Section 2.
            bVarkenTillAvstyrkResDisp = false;
            bAvstyrkResDisp = false;

            radio_section1_no_errors.Checked = true;
            this.txt_section1.Text = "";

            // Section 3
            this.radio_section2_no_errors.Checked = true;
            this.txt_section2.Text = "";
            this.txt_section2_amount.Text = "";
            this.radio_section2_crucial_error.Checked = false;
            this.radio_section2_no_crucial_error.Checked = false;

            // Särskilda uttalanden
            this.chk_section_2_BR.Checked = true;
            this.chk_section_2_RR.Checked = true;

            // Section 4
            this.radio_section4_no_need_for_information.Checked = true;
            // Section 4 starts from FortsDriftDefaultText rather than "". SaveDataToAuditorsReport
            // compares result_1FortsattDriftT against the same constant when it decides on
            // m22-use-block.
            this.txt_section4_fortsatt_drift.Text = FortsDriftDefaultText;
            this.txt_section4_special_information.Text = "";
            this.txt_section4_general_information.Text = "";

            // Section 5
            this.radio_section5_resultatdisposition_ok.Checked = true;
            this.txt_section5.Text = "";            
            
            // Section 6
            this.radio_1_2.Checked = true;
            // Each of the four radio_N_* groups starts on its _2 option. LoadSettings restores
            // these groups from the section_6_N_M elements.
            this.radio_2_2.Checked = true;
            this.radio_3_2.Checked = true;
            this.radio_4_2.Checked = true;

            // Section 7
            this.txt_section7.Text = "";
            this.combo_section7_remarks.Text = "";
            this.chkMultipleRemarks.Checked = false;


            // Om inget har ändrats ska följande gälla:
            this.radio_section1_no_errors.Checked = false;
            // This block runs after the defaults above, so radio_section1_no_errors,
            // radio_section2_no_errors, radio_section4_no_need_for_information and
            // radio_section5_resultatdisposition_ok end up unchecked even though they were checked
            // earlier in this method. Moving the block earlier would change the final reset state.
            this.radio_section2_no_errors.Checked = false;
            this.radio_section4_no_need_for_information.Checked = false;
            this.radio_section5_resultatdisposition_ok.Checked = false;
            this.radio_section6_ansvarsfrihet_ok.Checked = false;
            this.radio_section6_ansvarsfrihet_neither_ok_or_not.Checked = false;
            this.radio_section6_ansvarsfrihet_not_ok.Checked = false;
            this.radio_section7_no_remarks.Checked = false;
            this.radio_section4_need_for_information.Checked = false;
            this.radio_section7_remarks.Checked = false;

            // Ta bort grafen.
            Section1.Image = null;
            Section2.Image = null;
            Section4.Image = null;
            Section5.Image = null;
            Section6.Image = null;
            Section7.Image = null;
            // Refresh forces an immediate repaint, so the removed images disappear now rather than
            // at the next paint cycle.
            Section1.Refresh();
            Section2.Refresh();
            Section4.Refresh();
            Section5.Refresh();
            Section6.Refresh();
            Section7.Refresh();

            // Inaktivera alla rutorna förutom startsidan.
            for (int i = 2; i < 7; i++) vNavPane1.Items[i].Enabled = false;
            // Marking the form dirty makes the next SaveData call treat the reset state as a
            // change to save.
            this.IsDirty = true;
        }

		/// <summary>
		/// Follows the standard dispose pattern. The components container is disposed only on an
		/// explicit Dispose call (disposing true) and only if it was created, and base.Dispose
		/// always runs last.
		/// </summary>
		protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose(); 
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
