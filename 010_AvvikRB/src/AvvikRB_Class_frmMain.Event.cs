/*
 * Event handlers for a multi-section audit report form, plus SetSectionStatus, which rebuilds the
 * report content for one section. The radio-button and text handlers switch each section's image
 * between imageList1 entries 0 and 1, enable the next section, and call btnNext_UpdateEnabled.
 * SetSectionStatus(i) replaces one of the StatusListSectionN fields with an ArrayList of
 * alternating entries: a tag string such as "1GrundR", then the text belonging to it. It then
 * calls Compile, which reads those shared lists. Some section 2 outcomes also change section 5's
 * radio buttons and text, and call SetSectionStatus(5) recursively. The msgBoxShown and
 * bAvstyrkResDisp flags keep that from being repeated.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AvvikRB
{
	public partial class frmMain
	{
	/// <summary>
	/// Unlocks Section6 once section 5 holds a rejecting or neutral choice together with non-blank
	/// text. Text that is only whitespace counts as empty because of the Trim.
	/// </summary>
	private void txt_section5_Changed(System.Object eventSender, System.EventArgs eventArgs)
	{
		
		if ((radio_section5_resultatdisposition_neither_ok_or_not.Checked || radio_section5_resultatdisposition_not_ok.Checked) && txt_section5.Text.Trim() != "")
		{
			Section6.Enabled = true;
            // b6 latches to true. From then on the else branch can no longer disable Section6,
            // even if the text is cleared or the radio choice changes.
            b6 = true;
			btnNext_UpdateEnabled();
		}
		else if (!b6)
		{
			// This point is reached only while b6 is still false, so Section6 has never been
			// unlocked from here.
			Section6.Enabled = false;
			btnNext_UpdateEnabled();
		}
	}

		/// <summary>
		/// Only the newly checked radio acts. The handler also fires when the button is unchecked,
		/// and then it does nothing.
		/// </summary>
		private void radio_section6_ansvarsfrihet_ok_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			if (radio_section6_ansvarsfrihet_ok.Checked)
			{
				// Image index 1 is used for the approving choice, and index 0 for the neutral and
				// rejecting choices in the handlers below. Refresh redraws the section at once.
				Section6.Image = imageList1.Images[1];
				Section6.Refresh();
				Section7.Enabled = true;
				btnNext_UpdateEnabled();

			}
		}
		/// <summary>
		/// Unlike its siblings, this handler also uses the uncheck event. It hides the two Section6
		/// message controls whenever another ansvarsfrihet option replaces this one.
		/// </summary>
		private void radio_section6_ansvarsfrihet_neither_ok_or_not_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			if (radio_section6_ansvarsfrihet_neither_ok_or_not.Checked)
			{
				Section6.Image = imageList1.Images[0];
				Section6_MsgBox.Visible = true;
				Section6_MsgBox2.Visible = true;
				Section6.Refresh();
				Section7.Enabled = true;
				btnNext_UpdateEnabled();
			}
			else
			{
				Section6_MsgBox.Visible = false;
				Section6_MsgBox2.Visible = false;
			}
		}

		/// <summary>
		/// All three ansvarsfrihet choices enable Section7, so any answer in section 6 lets the
		/// user continue.
		/// </summary>
		private void radio_section6_ansvarsfrihet_not_ok_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			if (radio_section6_ansvarsfrihet_not_ok.Checked)
			{
				Section6.Image = imageList1.Images[0];
				Section6.Refresh();
				Section7.Enabled = true;
				btnNext_UpdateEnabled();
			}
		}
		/// <summary>
		/// Choosing no remarks hides panel10 and is the only handler here that enables Section8.
		/// </summary>
		private void radio_section7_no_remarks_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			if (radio_section7_no_remarks.Checked)
			{
				Section7.Image = imageList1.Images[1];
				Section7.Refresh();
				panel10.Visible = false;
				Section8.Enabled = true;
				btnNext_UpdateEnabled();
			}
		}
		/// <summary>
		/// Choosing remarks shows panel10 but does not enable Section8. Moving on from this choice
		/// relies on btnNext_UpdateEnabled and btnSection7.
		/// </summary>
		private void radio_section7_remarks_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			if (radio_section7_remarks.Checked)
			{
				Section7.Image = imageList1.Images[0];
				Section7.Refresh();
				panel10.Visible = true;
				btnNext_UpdateEnabled();
			}
		}
		/// <summary>
		/// Rebuilds StatusListSection7 from the current remark radio and text, then recompiles.
		/// </summary>
		private void btnSection7_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			SetSectionStatus(7);
		}

		/// <summary>
		/// Inserts the stored text chosen in the combo into txt_section7, either replacing or
		/// appending depending on the user's answer.
		/// </summary>
		private void combo_section7_remarks_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			string strTexterSC7TXT = txt_section7.Text;
			// SelectedIndex is used directly as a position in Texts, so the combo items must be in
			// the same order as the Texts entries.
			strTexterSC7TXT = Texts[combo_section7_remarks.SelectedIndex].InnerText;
			// "/NL" markers in the stored text become Windows line breaks. For example, "A/NLB "
			// becomes "A", a CRLF, then "B", and the Trim drops the trailing space.
			strTexterSC7TXT = strTexterSC7TXT.Replace("/NL", "\r\n");
			strTexterSC7TXT = strTexterSC7TXT.Trim();
			// The user is asked only when the box already has text. An empty box is filled without
			// a prompt.
			if (txt_section7.Text != "")
			{
				DialogResult result = MessageBox.Show("Vill du ersätta texten nedan?", "Avvikande revisionsberättelse", MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{
					txt_section7.Text = strTexterSC7TXT;
				}
				else
				{
					// Answering No keeps the existing remarks and adds the new text after one
					// blank line.
					txt_section7.Text = txt_section7.Text + "\r\n\r\n" + strTexterSC7TXT;
				}
			}
			else
			{
				txt_section7.Text = strTexterSC7TXT;
			}
		}

        /// <summary>
        /// Rebuilds the content list for the section chosen by i, then calls Compile. Cases 0, 3
        /// and 8 build nothing but still recompile. Two early returns inside case 1 leave without
        /// calling Compile.
        /// </summary>
        private void SetSectionStatus(int i)
		{
			string altYesStd;

			string strAltYes_1 = "Enligt ";
			string strAltYes_2 = " uppfattning har årsredovisningen";
			string strAltYes_3 = ", förutom effekterna av det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\", upprättats i enlighet med årsredovisningslagen och ger en i alla väsentliga avseenden rättvisande bild av ";
			string strAltYes_4 = " finansiella ställning per den ";
			string strAltYes_5 = " och av ";
			string strAltYes_6 = " finansiella resultat";
			string strAltYes_7 = " för året enligt årsredovisningslagen. Förvaltningsberättelsen är förenlig med årsredovisningens";
			string strAltYes_8 = " övriga delar.";

			// The standard "fair view" sentence is assembled on every call, whichever case runs.
			// It is used by case 2 when section 1 has no crucial error, and by case 1 when section
			// 2 has no crucial error.
			altYesStd = strAltYes_1 + strMin_Var + strAltYes_2 + strMbKc1 + strAltYes_3 + CompNameOrGroup + strAltYes_4 + txtYearEndDate.Text + strAltYes_5 + strDess_Dessas + strAltYes_6 + cf + strAltYes_7 + strMbKc + strAltYes_8;

			// When strMbKc2 is empty it is filled with the company name plus "s". Because this is
			// a field, the value stays for later calls, and a later change of txtCompanyName does
			// not reach it unless strMbKc2 is cleared.
			if (strMbKc2 == "") strMbKc2 = txtCompanyName.Text + "s";

			// The case numbers do not follow the list names: case 2 fills StatusListSection1 and
			// case 1 fills StatusListSection2.
			switch (i)
			{
				// No list is built for 0, 3 or 8. Only the Compile after the switch runs.
				case 0 :
					
					break;
				// The list is recreated first, so unchecking the error options leaves section 1
				// with an empty list rather than stale entries.
				case 2 : 
					//Recreate statusList section1
					StatusListSection1 = new ArrayList();

					// Entries are added only when errors are reported and one of the two severity
					// radios is checked. With errors but no severity chosen, the list stays empty.
					if (radio_section1_errors.Checked)
					{
						if (radio_section1_crucial_error.Checked || radio_section1_no_crucial_error.Checked)
						{
							StatusListSection1.Add("1GrundR");
							string altSec1 = "Grund för uttalanden";
							StatusListSection1.Add(altSec1);
							StatusListSection1.Add("1GrundT");
							// When an amount is given it is appended on a new line, formatted by
							// FormatNumber and followed by " kr".
							if (txt_section1_amount.Text != "")
							{
								StatusListSection1.Add(txt_section1.Text + "\r\n" + "Upptaget värde i årsredovisningen är " + FormatNumber(txt_section1_amount.Text) + " kr.");
							}
							else
							{
								StatusListSection1.Add(txt_section1.Text);
							}
							StatusListSection1.Add("1UttR");
							// The first "1UttR" text depends on severity: the crucial choice gives
							// the dissenting heading, the other gives the reservation heading. A
							// second "1UttR" pair with a general heading follows.
							string altSec1_3 = radio_section1_crucial_error.Checked ? "Uttalanden med avvikande mening" : "Uttalanden med reservation";
							StatusListSection1.Add(altSec1_3);
							StatusListSection1.Add("1UttR");
							StatusListSection1.Add("Uttalanden");
							StatusListSection1.Add("1UttRattvisande");

							// A crucial error gets the full rejection sentence, which names
							// strMbKc2 and ends with the statement that the management report
							// cannot be assessed. Otherwise the standard altYesStd sentence is
							// used.
							if (radio_section1_crucial_error.Checked)
							{
								string altSec1_4;

								string strAltAvstyrkRR_1 = "Enligt ";
								string strAltAvstyrkRR_1a = " uppfattning har årsredovisningen";
								string strAltAvstyrkRR_2 = ", på grund av hur betydelsefullt det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\" är, inte upprättats i enlighet med årsredovisningslagen och ger inte en rättvisande bild av ";
								string strAltAvstyrkRR_3 = " finansiella ställning per den ";
								string strAltAvstyrkRR_4 = " och av ";
								string strAltAvstyrkRR_5 = " finansiella resultat";
								string strAltAvstyrkRR_6 = " för året enligt årsredovisningslagen. ";
								string strAltAvstyrkRR_7 = " kan heller inte uttala ";
								string strAltAvstyrkRR_8 = " om huruvida förvaltningsberättelsen är förenlig med årsredovisningens";
								string strAltAvstyrkRR_9 = " övriga delar.";

								altSec1_4 = strAltAvstyrkRR_1 + strMin_Var + strAltAvstyrkRR_1a + strMbKc1 + strAltAvstyrkRR_2 + strMbKc2 + strAltAvstyrkRR_3 + txtYearEndDate.Text + strAltAvstyrkRR_4 + strDess_Dessas + strAltAvstyrkRR_5 + cf + strAltAvstyrkRR_6 + strVersalJag_Vi + strAltAvstyrkRR_7 + strMig_Oss + strAltAvstyrkRR_8 + strMbKc + strAltAvstyrkRR_9;
								StatusListSection1.Add(altSec1_4.Trim());
							}
							else
							{
								StatusListSection1.Add(altYesStd);
							}

							StatusListSection1.Add("1UttFaststallande");

							// Without a crucial error the ordinary strFaststallande text is used.
							// The crucial case uses strFaststallandeUtanDarfor, trimmed.
							if (radio_section1_no_crucial_error.Checked)
							{
								StatusListSection1.Add(strFaststallande);
							}
							else
							{
								StatusListSection1.Add(strFaststallandeUtanDarfor.Trim());
							}
						}
					}

					break;
				// Section 2 content is built only for the errors or no-evidence choices. Crucial
				// and non-crucial severity each split again on those two choices.
				case 1 : 

					StatusListSection2 = new ArrayList();

					if (radio_section2_errors.Checked || radio_section2_no_evidence.Checked)
					{
						if (radio_section2_crucial_error.Checked)
						{
							if (radio_section2_errors.Checked)
							{
								StatusListSection2.Add("1GrundR");
								StatusListSection2.Add("Grund för uttalanden");
								StatusListSection2.Add("1GrundT");
								if (txt_section2_amount.Text != "")
								{
									StatusListSection2.Add(txt_section2.Text + "\r\n" + "Felet bedöms uppgå till " + FormatNumber(txt_section2_amount.Text) + " kr.");
								}
								else
								{
									StatusListSection2.Add(txt_section2.Text);
								}
								StatusListSection2.Add("1UttR");
								StatusListSection2.Add("Uttalanden med avvikande mening");
								StatusListSection2.Add("1UttRattvisande");
								StatusListSection2.Add("Enligt " + strMin_Var + " uppfattning har årsredovisningen" + strMbKc1 + ", på grund av hur betydelsefullt det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\" är, inte upprättats i enlighet med årsredovisningslagen och ger inte en rättvisande bild av " + strMbKc2 + " finansiella ställning per den " + txtYearEndDate.Text + " och av " + strDess_Dessas + " finansiella resultat" + cf + " för året enligt årsredovisningslagen. Förvaltningsberättelsen är förenlig med årsredovisningens" + strMbKc + " övriga delar.");
								StatusListSection2.Add("1UttFaststallande");
								StatusListSection2.Add("Som en följd av det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\" avstyrker " + strJag_Vi + " att bolagsstämman fastställer resultaträkningen och balansräkningen" + strMbKc3 + ".");

								// msgBoxShown makes sure this notice appears at most once, however
								// often section 2 is rebuilt.
								if (! msgBoxShown)
								{
									MessageBox.Show("Eftersom balansräkningen inte kan tillstyrkas kommer förslaget till resultatdisposition att avstyrkas.", "Guide för revisionsberättelse", MessageBoxButtons.OK);
									msgBoxShown = true;
								}

								Section5.Enabled = true;
								// Section 5 is switched to the rejecting option, so the disposal
								// proposal follows the rejected balance sheet.
								radio_section5_resultatdisposition_not_ok.Checked = true;
						
								string strAvstyrkResDisp = "Som framgår av " + strMin_Var + " Rapport om årsredovisningen" + strMbKc1 + " avstyrker " + strJag_Vi + " att bolagsstämman fastställer resultaträkningen och balansräkningen" + strMbKc3 + ".";
								// The Contains check stops the same sentence from being appended
								// to txt_section5 each time this case runs again.
								if (! txt_section5.Text.Contains(strAvstyrkResDisp))
								{
									txt_section5.Text = txt_section5.Text + strAvstyrkResDisp;
								}

								
								// The recursive call rebuilds StatusListSection5 from the radio
								// set above and runs Compile once. Compile then runs a second time
								// at the end of this call.
								SetSectionStatus(5);

								Section6.Enabled = true;
								// bAvstyrkResDisp records that section 5 has already been forced
								// to rejection. The other section 2 branches check it before
								// changing section 5.
								bAvstyrkResDisp = true;
							}
							else if (radio_section2_no_evidence.Checked)
							{
								StatusListSection2.Add("1GrundR");
								StatusListSection2.Add("Grund för uttalanden");
								StatusListSection2.Add("1GrundT");
								if (txt_section2_amount.Text != "")
								{
									StatusListSection2.Add(txt_section2.Text + "\r\n" + "Felet bedöms uppgå till " + FormatNumber(txt_section2_amount.Text) + " kr.");
								}
								else
								{
									StatusListSection2.Add(txt_section2.Text);
								}
								StatusListSection2.Add("1UttR");
								StatusListSection2.Add("Inga uttalanden görs");
								StatusListSection2.Add("1UttRattvisande");
								StatusListSection2.Add("Som en följd av hur betydelsefullt det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\" är kan " + strJag_Vi + " inte uttala " + strMig_Oss + " om huruvida årsredovisningen upprättats i enlighet med årsredovisningslagen, eller om den ger en rättvisande bild  av " + strMbKc2 + " finansiella ställning per den " + txtYearEndDate.Text + " eller av " + strDess_Dessas + " finansiella resultat för året enligt årsredovisningslagen. " + strVersalJag_Vi + " kan heller inte uttala " + strMig_Oss + " om huruvida förvaltningsberättelsen är förenlig med årsredovisningens övriga delar.");
								StatusListSection2.Add("1UttFaststallande");
								StatusListSection2.Add("Som en följd av det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\" kan " + strJag_Vi + " varken till- eller avstyrka att bolagsstämman fastställer resultaträkningen och balansräkningen" + strMbKc3 + ".");

								// The neutral option is forced on section 5 only when it is not
								// already checked.
								if (! radio_section5_resultatdisposition_neither_ok_or_not.Checked)
								{
									// If section 5 was already forced to rejection, the method
									// returns here. That skips Section6.Enabled and the final
									// Compile, so the rebuilt StatusListSection2 is not compiled
									// by this call.
									if (bAvstyrkResDisp) return;

									// This notice is not guarded by msgBoxShown, so it can
									// reappear each time this path runs while section 5 is not yet
									// neutral.
									MessageBox.Show("Eftersom balansräkningen inte kan tillstyrkas kommer förslaget till resultatdisposition att varken till eller avstyrkas.", "Guide för revisionsberättelse", MessageBoxButtons.OK);

									Section5.Enabled = true;
									radio_section5_resultatdisposition_neither_ok_or_not.Checked = true;

									Section5.Refresh();

									// Default text is written only into an empty box, so anything
									// the user has typed in section 5 is kept.
									if (txt_section5.Text == "")
									{
										txt_section5.Text = txt_section5.Text + "Som framgår av " + strMin_Var + " Rapport om årsredovisningen" + strMbKc1 + " kan " + strJag_Vi + " varken till- eller avstyrka att bolagsstämman fastställer resultaträkningen och balansräkningen" + strMbKc3 + ".";
									}

									SetSectionStatus(5);
								}

								// Section6 is enabled whether or not section 5 was changed above.
								Section6.Enabled = true;
							}
						}
						else if (radio_section2_no_crucial_error.Checked)
						{
							if (radio_section2_errors.Checked)
							{
								StatusListSection2.Add("1GrundR");
								StatusListSection2.Add("Grund för uttalanden");
								StatusListSection2.Add("1GrundR");
								StatusListSection2.Add("Grund för uttalanden");
								StatusListSection2.Add("1GrundT");
								if (txt_section2_amount.Text != "")
								{
									StatusListSection2.Add(txt_section2.Text + "\r\n" + "Felet bedöms uppgå till " + FormatNumber(txt_section2_amount.Text) + " kr.");
								}
								else
								{
									StatusListSection2.Add(txt_section2.Text);
								}
								StatusListSection2.Add("1UttR");
								StatusListSection2.Add("Uttalande med reservation");
								StatusListSection2.Add("1UttR");
								StatusListSection2.Add("Uttalande med avvikande mening");

								// The extra "Uttalande" heading pair is added only when exactly
								// one of the two checkboxes is ticked. RR alone gives (true) &&
								// !(false), which adds it. Both ticked gives !(true), which skips
								// it.
								if ((chk_section_2_RR.Checked || chk_section_2_BR.Checked) && ! (chk_section_2_RR.Checked && chk_section_2_BR.Checked))
								{
									StatusListSection2.Add("1UttR");
									StatusListSection2.Add("Uttalande");
								}

								StatusListSection2.Add("1UttRattvisande");
								StatusListSection2.Add(altYesStd);
								StatusListSection2.Add("1UttFaststallande");

								// The ruling sentence depends on the checkboxes. Both ticked
								// rejects both statements. One ticked rejects that statement and
								// approves the other. Neither ticked falls back to
								// strFaststallande.
								if (chk_section_2_RR.Checked && chk_section_2_BR.Checked)
								{
									StatusListSection2.Add("Som en följd av det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\" avstyrker " + strJag_Vi + " att bolagsstämman fastställer resultaträkningen och balansräkningen" + strMbKc3 + ".");
								}
								else if (chk_section_2_RR.Checked)
								{
									StatusListSection2.Add("Som en följd av det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\" avstyrker " + strJag_Vi + " att bolagsstämman fastställer resultaträkningen" + strMbKc3 + ". " + strVersalJag_Vi + " tillstyrker att bolagsstämman fastställer balansräkningen" + strMbKc3 + ".");
								}
								else if (chk_section_2_BR.Checked)
								{
									StatusListSection2.Add("Som en följd av det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\" avstyrker " + strJag_Vi + " att bolagsstämman fastställer balansräkningen" + strMbKc3 + ". " + strVersalJag_Vi + " tillstyrker att bolagsstämman fastställer resultaträkningen" + strMbKc3 + ".");
								}
								else
								{
									StatusListSection2.Add(strFaststallande);
								}

								// Section 5 is forced to rejection only when the balance-sheet box
								// (chk_section_2_BR) is ticked and section 5 is not already
								// rejecting. A ticked RR box alone leaves section 5 unchanged.
								if (! radio_section5_resultatdisposition_not_ok.Checked && chk_section_2_BR.Checked)
								{
									// As in the crucial branch, an earlier forced rejection ends
									// the method here without calling Compile.
									if (bAvstyrkResDisp) return;

									if (! msgBoxShown)
									{
										MessageBox.Show("Eftersom balansräkningen inte kan tillstyrkas kommer förslaget till resultatdisposition att avstyrkas.", "Guide för revisionsberättelse", MessageBoxButtons.OK);
										msgBoxShown = true;
									}

									Section5.Enabled = true;
									radio_section5_resultatdisposition_not_ok.Checked = true;

									// The default text here says the balance sheet is rejected
									// "among other things", and it is written only when the box is
									// empty.
									if (txt_section5.Text == "")
									{
										txt_section5.Text = txt_section5.Text + "Som framgår av " + strMin_Var + " Rapport om årsredovisningen" + strMbKc1 + " avstyrker " + strJag_Vi + " bland annat att balansräkningen ska fastställas" + strMbKc3 + ".";
									}

									SetSectionStatus(5);

									Section6.Enabled = true;
									bAvstyrkResDisp = true;
								}
							}
							else if (radio_section2_no_evidence.Checked)
							{
								StatusListSection2.Add("1GrundR");
								StatusListSection2.Add("Grund för uttalanden");
								StatusListSection2.Add("1GrundR");
								StatusListSection2.Add("Grund för uttalanden");
								StatusListSection2.Add("1GrundT");
								if (txt_section2_amount.Text != "")
								{
									StatusListSection2.Add(txt_section2.Text + "\r\n" + "Felet bedöms uppgå till " + FormatNumber(txt_section2_amount.Text) + " kr.");
								}
								else
								{
									StatusListSection2.Add(txt_section2.Text);
								}
								StatusListSection2.Add("1UttR");
								StatusListSection2.Add("Uttalande med reservation");
								StatusListSection2.Add("1UttR");
								StatusListSection2.Add("Inget uttalande görs");

								if ((chk_section_2_RR.Checked || chk_section_2_BR.Checked) && ! (chk_section_2_RR.Checked && chk_section_2_BR.Checked))
								{
									StatusListSection2.Add("1UttR");
									StatusListSection2.Add("Uttalande");
								}

								StatusListSection2.Add("1UttRattvisande");
								StatusListSection2.Add(altYesStd);
								StatusListSection2.Add("1UttFaststallande");

								if (chk_section_2_RR.Checked && chk_section_2_BR.Checked)
								{
									StatusListSection2.Add("Som en följd av det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\" kan " + strJag_Vi + " varken till- eller avstyrka att bolagsstämman fastställer resultaträkningen och balansräkningen" + strMbKc3 + ".");
								}
								else if (chk_section_2_RR.Checked)
								{
									StatusListSection2.Add("Som en följd av det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\" kan " + strJag_Vi + " varken till- eller avstyrka att bolagsstämman fastställer resultaträkningen" + strMbKc3 + ". " + strVersalJag_Vi + " tillstyrker att bolagsstämman fastställer balansräkningen" + strMbKc3 + ".");
								}
								else if (chk_section_2_BR.Checked)
								{
									StatusListSection2.Add("Som en följd av det förhållande som beskrivs i avsnittet \"DEL 1 GRUND RUBRIK\" kan " + strJag_Vi + " varken till- eller avstyrka att bolagsstämman fastställer balansräkningen" + strMbKc3 + ". " + strVersalJag_Vi + " tillstyrker att bolagsstämman fastställer resultaträkningen" + strMbKc3 + ".");
								}
								else
								{
									StatusListSection2.Add(strFaststallande);
								}

								// Mirrors the block above but forces the neutral option. It also
								// sets bAvstyrkResDisp, so any later pass through these branches
								// returns early instead of changing section 5 again.
								if (! radio_section5_resultatdisposition_neither_ok_or_not.Checked && chk_section_2_BR.Checked)
								{
									if (bAvstyrkResDisp) return;

									if (! msgBoxShown)
									{
										MessageBox.Show("Eftersom balansräkningen inte kan tillstyrkas kommer förslaget till resultatdisposition att varken till eller avstyrkas.", "Guide för revisionsberättelse", MessageBoxButtons.OK);
										msgBoxShown = true;
									}
									Section5.Enabled = true;
									radio_section5_resultatdisposition_neither_ok_or_not.Checked = true;
									if (txt_section5.Text == "")
									{
										txt_section5.Text = txt_section5.Text + "Som framgår av " + strMin_Var + " Rapport om årsredovisningen" + strMbKc1 + " kan " + strJag_Vi + " varken till- eller avstyrka att balansräkningen ska fastställas" + strMbKc3 + ".";
									}

									SetSectionStatus(5);

									Section6.Enabled = true;
									bAvstyrkResDisp = true;
								}

							}
						}
					}



					break;
				case 3 : 
					break;
				case 4 : 

					// Each of the three optional blocks adds a heading pair and a text pair only
					// when its text box has content. A list with none of them filled stays empty.
					StatusListSection4 = new ArrayList();

					if (radio_section4_need_for_information.Checked)
					{
						// The going-concern text is skipped when it is empty and also when it
						// still equals FortsDriftDefaultText, so unedited default text never
						// reaches the report.
						if (txt_section4_fortsatt_drift.Text != "" && txt_section4_fortsatt_drift.Text != FortsDriftDefaultText)
						{
							StatusListSection4.Add("1FortsDriftR");
							StatusListSection4.Add("Väsentlig osäkerhetsfaktor avseende antagandet om fortsatt drift");
							StatusListSection4.Add("1FortsDriftT");
							StatusListSection4.Add(txt_section4_fortsatt_drift.Text);
						}
						if (txt_section4_special_information.Text != "")
						{
							StatusListSection4.Add("1SarskildUppR");
							StatusListSection4.Add("Upplysningar av särskild betydelse");
							StatusListSection4.Add("1SarskildUppT");
							StatusListSection4.Add(txt_section4_special_information.Text);
						}
						if (txt_section4_general_information.Text != "")
						{
							StatusListSection4.Add("1OvrigUppR");
							StatusListSection4.Add("Övriga upplysningar");
							StatusListSection4.Add("1OvrigUppT");
							StatusListSection4.Add(txt_section4_general_information.Text);
						}

					}




					break;
				case 5 : 

					// The rejecting and neutral options include the user's section 5 text as the
					// basis paragraph. The approving output has no basis paragraph.
					StatusListSection5 = new ArrayList();

					if (radio_section5_resultatdisposition_not_ok.Checked)
					{
						StatusListSection5.Add("2GrundR");
						StatusListSection5.Add("Grund för uttalanden");
						StatusListSection5.Add("2GrundT");
						StatusListSection5.Add(txt_section5.Text);
						StatusListSection5.Add("2UttR");
						StatusListSection5.Add("Uttalande med avvikande mening");
						StatusListSection5.Add("2UttResultatdisposition");
						StatusListSection5.Add("Som en följd av det förhållande som beskrivs i avsnittet \"DEL 2 GRUND RUBRIK\" avstyrker " + strJag_Vi + " att bolagsstämman " + strVinst_Forlust + " enligt förslaget i förvaltningsberättelsen.");
					}
					else if (radio_section5_resultatdisposition_neither_ok_or_not.Checked)
					{
						StatusListSection5.Add("2GrundR");
						StatusListSection5.Add("Grund för uttalanden");
						StatusListSection5.Add("2GrundT");
						StatusListSection5.Add(txt_section5.Text);
						StatusListSection5.Add("2UttR");
						StatusListSection5.Add("Inget uttalande görs");
						StatusListSection5.Add("2UttResultatdisposition");
						StatusListSection5.Add("Som en följd av det förhållande som beskrivs i avsnittet \"DEL 2 GRUND RUBRIK\" kan " + strJag_Vi + " varken till- eller avstyrka att bolagsstämman " + strVinst_Forlust + " enligt förslaget i förvaltningsberättelsen.");
					}
					else
					{
						// This branch covers the approving option and also the case where no
						// section 5 radio is checked, so an untouched section 5 produces an
						// approval.
						StatusListSection5.Add("2UttR");
						StatusListSection5.Add("Uttalande");
						StatusListSection5.Add("2UttResultatdisposition");
						StatusListSection5.Add(strVersalJag_Vi + " tillstyrker att bolagsstämman " + strVinst_Forlust + " enligt förslaget i förvaltningsberättelsen.");

                    }



					break;
				case 6 : 

					// As in case 5, the else branch produces the approving statement when
					// ansvarsfrihet is approved and also when nothing is chosen yet.
					StatusListSection6 = new ArrayList();

					if (radio_section6_ansvarsfrihet_not_ok.Checked)
					{
						StatusListSection6.Add("2UttR");
						StatusListSection6.Add("Uttalande med avvikande mening");
						StatusListSection6.Add("2UttAnsvarsfrihet");
						StatusListSection6.Add(strVersalJag_Vi + " avstyrker att bolagsstämman beviljar styrelsens " + strLedamot_Ledamoter + strVD + " ansvarsfrihet för räkenskapsåret.");
					}
					else if (radio_section6_ansvarsfrihet_neither_ok_or_not.Checked)
					{
						StatusListSection6.Add("2UttR");
						StatusListSection6.Add("Inget uttalande görs");
						StatusListSection6.Add("2UttAnsvarsfrihet");
						StatusListSection6.Add(strVersalJag_Vi + " kan varken till- eller avstyrka att bolagsstämman beviljar styrelsens " + strLedamot_Ledamoter + strVD + " ansvarsfrihet för räkenskapsåret.");
					}
					else
					{
						StatusListSection6.Add("2UttR");
						StatusListSection6.Add("Uttalande");
						StatusListSection6.Add("2UttAnsvarsfrihet");
						StatusListSection6.Add(strVersalJag_Vi + " tillstyrker att bolagsstämman beviljar styrelsens " + strLedamot_Ledamoter + strVD + " ansvarsfrihet för räkenskapsåret.");
					}



					break;
				case 7 : 

					// Remarks are written only when the remarks radio is checked and the text is
					// not empty. Otherwise StatusListSection7 stays empty.
					StatusListSection7 = new ArrayList();

					if (radio_section7_remarks.Checked && txt_section7.Text != "")
					{
						StatusListSection7.Add("2AnmR");
						// chkMultipleRemarks chooses between the plural and singular heading. The
						// text itself is used unchanged.
						if (chkMultipleRemarks.Checked)
						{
							StatusListSection7.Add("Anmärkningar");
						}
						else
						{
							StatusListSection7.Add("Anmärkning");
						}
						StatusListSection7.Add("2AnmT");
						StatusListSection7.Add(txt_section7.Text);
					}



					break;
				case 8 : 
					break;
			}
			
			// Every case that reaches this line recompiles from all the StatusListSection fields.
			// The recursive SetSectionStatus(5) calls above have already run Compile once before
			// this one.
			Compile();
		}
	}
}
