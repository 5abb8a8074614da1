/*
 * Assembles the wording of the two parts of a Swedish audit report from the choices gathered on
 * the form. Compile flattens seven status lists of key/text pairs into one sequence. It routes
 * each pair by its key into part 1 or part 2 heading and paragraph collections, then joins each
 * collection into a heading or paragraph field and substitutes the basis heading into placeholder
 * text. Radio buttons and checkboxes then override some headings and pick standard sentences,
 * which are filled from pronoun, company-name and year-end fields. Results go into shared fields
 * rather than being returned, and two flags keep each warning dialog from showing more than once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Management;

namespace AvvikRB
{
    public partial class frmMain : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each entry of the seven StatusListSection lists is read through ToString, so a null
        /// entry throws NullReferenceException. The pronoun, company and date fields are
        /// concatenated straight into sentences, and a null string among them adds nothing to the
        /// text, as C# concatenation treats null as empty.
        /// </summary>
        private void Compile()
        {
            // The pair is appended to StatusListSection1 itself, not to a local copy, so every
            // call made while both radio buttons stay checked adds another "1UttR"/"Uttalande"
            // pair. The Contains check in the "1UttR" case keeps these repeats from multiplying
            // the heading entries.
            if (radio_section1_errors.Checked && radio_section2_no_errors.Checked)
            {
                StatusListSection1.Add("1UttR");
                StatusListSection1.Add("Uttalande");
            }


            // The heading and text fields are cleared first because later steps append to them or
            // test them against "" to decide whether a value is the first one. Without the reset,
            // a second call would append onto the previous call's wording and skip the defaults
            // further down.
            del1_grund_rubrik = "";
            del1_uttalanden_rubrik = "";
            del1_fortsatt_drift_rubrik = "";
            del1_sarskilda_upplysningar_rubrik = "";
            del1_ovriga_upplysningar_rubrik = "";

            del1_grund_text = "";
            del1_uttalanden_text = "";
            del1_uttalanden_text_rattvisande_bild = "";
            del1_uttalanden_text_faststallande = "";
            del1_fortsatt_drift_text = "";
            del1_sarskilda_upplysningar_text = "";
            del1_ovriga_upplysningar_text = "";


            del2_grund_rubrik = "";
            del2_uttalanden_rubrik = "";
            del2_anmarkning_rubrik = "";

            del2_grund_text = "";
            del2_uttalanden_text = "";
            del2_uttalanden_text_resultatdisposition = "";
            del2_uttalanden_text_ansvarsfrihet = "";
            del2_anmarkning_text = "";


            // These lists exist only for one call. Each gathers the texts for one heading or
            // paragraph in the order the pairs are found, and most of them drop repeated texts as
            // they are filled.
            ArrayList section1_uttalanden_rubrik_arraylist = new ArrayList();
            ArrayList section2_del1_grund_rubrik_arraylist = new ArrayList();
            ArrayList section2_del1_uttalanden_rubrik_arraylist = new ArrayList();
            ArrayList section2_del1_uttalanden_text_faststallande_arraylist = new ArrayList();
            ArrayList section2_del1_uttalanden_text_rattvisande_bild_arraylist = new ArrayList();

            ArrayList section3_del2_grund_rubrik_arraylist = new ArrayList();
            ArrayList section3_del2_grund_text_arraylist = new ArrayList();
            ArrayList section3_del2_uttalanden_rubrik_arraylist = new ArrayList();
            ArrayList section3_del2_disposition_text_arraylist = new ArrayList();
            ArrayList section3_del2_ansvarsfrihet_text_arraylist = new ArrayList();

            string section = "", text = "";
            int i = 0;

            // Sections 1 to 7 are concatenated in that order. For single-value keys, a pair in a
            // later section therefore overwrites one from an earlier section, and the list-backed
            // keys keep section order when their entries are joined.
            ArrayList sectionList = new ArrayList();

            for (i = 0; i < StatusListSection1.Count; i++)
                sectionList.Add(StatusListSection1[i]);
            for (i = 0; i < StatusListSection2.Count; i++)
                sectionList.Add(StatusListSection2[i]);
            for (i = 0; i < StatusListSection3.Count; i++)
                sectionList.Add(StatusListSection3[i]);
            for (i = 0; i < StatusListSection4.Count; i++)
                sectionList.Add(StatusListSection4[i]);
            for (i = 0; i < StatusListSection5.Count; i++)
                sectionList.Add(StatusListSection5[i]);
            for (i = 0; i < StatusListSection6.Count; i++)
                sectionList.Add(StatusListSection6[i]);
            for (i = 0; i < StatusListSection7.Count; i++)
                sectionList.Add(StatusListSection7[i]);

            // The merged list is read as alternating key and text: a key at each even index and
            // its text at the next odd index. Example: ["1OvrigUppR", heading, "2AnmT", note]
            // forms the pairs (0,1) and (2,3).
            for (i = 0; i < sectionList.Count; i++)
            {
                if (i == 0 || (i % 2 == 0))
                {
                    // With an odd count, the last key has no text after it. This guard avoids
                    // reading past the end, and section and text then still hold the previous
                    // pair's values when the switch runs.
                    if (i < sectionList.Count - 1)
                    {
                        section = sectionList[i].ToString();
                        text = sectionList[i + 1].ToString();
                    }


                    // Keys match exactly and case-sensitively. Keys starting with 1 feed part 1
                    // and keys starting with 2 feed part 2; any other key reaches default and is
                    // ignored.
                    switch (section)
                    {
                        case "1GrundR":
                            if (!section1_uttalanden_rubrik_arraylist.Contains(text))
                                section1_uttalanden_rubrik_arraylist.Add(text);
                            break;
                        // Basis paragraphs are added without a Contains check, so the same
                        // paragraph sent twice appears twice in del1_grund_text.
                        case "1GrundT":
                            section2_del1_grund_rubrik_arraylist.Add(text.ToString());
                            break;

                        case "1UttR":
                            if (!section2_del1_uttalanden_rubrik_arraylist.Contains(text))
                                section2_del1_uttalanden_rubrik_arraylist.Add(text);
                            break;
                        case "1UttRattvisande":
                            if (!section2_del1_uttalanden_text_rattvisande_bild_arraylist.Contains(text))
                                section2_del1_uttalanden_text_rattvisande_bild_arraylist.Add(text);
                            break;
                        case "1UttFaststallande":
                            if (!section2_del1_uttalanden_text_faststallande_arraylist.Contains(text))
                                section2_del1_uttalanden_text_faststallande_arraylist.Add(text);
                            break;


                        // Single-value keys are plain assignments, so when one appears several
                        // times the last pair in section order wins.
                        case "1OvrigUppR":
                            del1_ovriga_upplysningar_rubrik = text.ToString();
                            break;
                        case "1OvrigUppT":
                            del1_ovriga_upplysningar_text = text.ToString();
                            break;

                        case "1FortsDriftR":
                            del1_fortsatt_drift_rubrik = text.ToString();
                            break;
                        case "1FortsDriftT":
                            del1_fortsatt_drift_text = text.ToString();
                            break;

                        case "1SarskildUppR":
                            del1_sarskilda_upplysningar_rubrik = text.ToString();
                            break;
                        case "1SarskildUppT":
                            del1_sarskilda_upplysningar_text = text.ToString();
                            break;


                        case "2GrundR":
                            if (!section3_del2_grund_rubrik_arraylist.Contains(text))
                                section3_del2_grund_rubrik_arraylist.Add(text);
                            break;
                        // As with "1GrundT", part 2 basis paragraphs keep repeats, unlike the
                        // heading lists around them.
                        case "2GrundT":
                            section3_del2_grund_text_arraylist.Add(text);
                            break;

                        case "2UttR":
                            if (!section3_del2_uttalanden_rubrik_arraylist.Contains(text))
                                section3_del2_uttalanden_rubrik_arraylist.Add(text);
                            break;
                        case "2UttResultatdisposition":
                            if (!section3_del2_disposition_text_arraylist.Contains(text))
                                section3_del2_disposition_text_arraylist.Add(text);
                            break;
                        case "2UttAnsvarsfrihet":
                            if (!section3_del2_ansvarsfrihet_text_arraylist.Contains(text))
                                section3_del2_ansvarsfrihet_text_arraylist.Add(text);
                            break;

                        // Last occurrence wins here too; these two fields are only filled from
                        // pairs and get no default in this method.
                        case "2AnmR":
                            del2_anmarkning_rubrik = text.ToString();
                            break;
                        case "2AnmT":
                            del2_anmarkning_text = text.ToString();
                            break;
                        default:
                            break;
                    }
                }
            }

            for (i = 0; i < section1_uttalanden_rubrik_arraylist.Count; i++)
            {
                for (int j = 0; j < section1_uttalanden_rubrik_arraylist.Count; j++)
                {
                    if (i != j)
                    {
                        if (section1_uttalanden_rubrik_arraylist[i].ToString() == section1_uttalanden_rubrik_arraylist[j].ToString())
                        {
                            section1_uttalanden_rubrik_arraylist.Remove(section1_uttalanden_rubrik_arraylist[j]);
                        }
                    }
                }
            }

            if (section1_uttalanden_rubrik_arraylist.Count > 2)
            {
                if (section1_uttalanden_rubrik_arraylist.Contains("Grund för uttalanden med reservation"))
                {
                    for (int j = 0; j < section1_uttalanden_rubrik_arraylist.Count; j++)
                    {
                        if (section1_uttalanden_rubrik_arraylist[j].ToString() == "Grund för uttalanden med reservation")
                        {
                            section2_del1_grund_rubrik_arraylist.RemoveAt(j);
                        }
                    }
                    section1_uttalanden_rubrik_arraylist.Remove("Grund för uttalanden med reservation");

                }
            }

            for (i = 0; i < section1_uttalanden_rubrik_arraylist.Count; i++)
            {
                if (del1_grund_rubrik == "")
                {
                    del1_grund_rubrik = section1_uttalanden_rubrik_arraylist[i].ToString();
                }
                else
                {
                    text = "";
                    if (section1_uttalanden_rubrik_arraylist[i].ToString() == "Grund för uttalanden med reservation")
                    {
                        text = " respektive uttalande med reservation";
                    }
                    else if (section1_uttalanden_rubrik_arraylist[i].ToString() == "Grund för uttalanden med avvikande mening")
                    {
                        text = " respektive uttalande med avvikande mening";
                    }
                    else
                        text = " respektive för att avstå från uttalande";

                    del1_grund_rubrik = del1_grund_rubrik + text;


                }

            }

            // Any non-empty basis heading is reset to the generic plural heading. The heading
            // stays empty only when no "1GrundR" pair was collected, and the "DEL 1 GRUND RUBRIK"
            // placeholder is then replaced by an empty string.
            if (del1_grund_rubrik != "") del1_grund_rubrik = "Grund för uttalanden";



            // Each basis paragraph is followed by "\r\n", so two entries A and B give
            // "A\r\nB\r\n", ending with a line break.
            for (i = 0; i < section2_del1_grund_rubrik_arraylist.Count; i++)
            {
                del1_grund_text = del1_grund_text + section2_del1_grund_rubrik_arraylist[i].ToString() + "\r\n";


            }

            // The empty branch runs unless at least two of "Uttalande med reservation", "Uttalande
            // med avvikande mening" and "Inget uttalande görs" are present together. Each bracket
            // is false only when both of its headings are in the list. Example: reservation plus
            // "Inget uttalande görs" makes the second bracket false, so FleraLydelser_del_1
            // becomes true. This method never sets the flag back to false.
            if ((!section2_del1_uttalanden_rubrik_arraylist.Contains("Uttalande med reservation")
                || !section2_del1_uttalanden_rubrik_arraylist.Contains("Uttalande med avvikande mening"))
                && (!section2_del1_uttalanden_rubrik_arraylist.Contains("Uttalande med reservation")
                || !section2_del1_uttalanden_rubrik_arraylist.Contains("Inget uttalande görs"))
                && (!section2_del1_uttalanden_rubrik_arraylist.Contains("Uttalande med avvikande mening")
                || !section2_del1_uttalanden_rubrik_arraylist.Contains("Inget uttalande görs")))
            {
            }
            else
            {
                FleraLydelser_del_1 = true;
            }

            for (i = 0; i < section2_del1_uttalanden_rubrik_arraylist.Count; i++)
            {
                for (int j = 0; j < section2_del1_uttalanden_rubrik_arraylist.Count; j++)
                {
                    if (i != j)
                    {
                        if (section2_del1_uttalanden_rubrik_arraylist[i].ToString() == section2_del1_uttalanden_rubrik_arraylist[j].ToString())
                        {
                            section2_del1_uttalanden_rubrik_arraylist.Remove(section2_del1_uttalanden_rubrik_arraylist[j]);
                        }
                    }
                }
            }

            // With more than three headings, the generic "Uttalanden" is removed, so only the
            // specific headings are joined below.
            if (section2_del1_uttalanden_rubrik_arraylist.Count > 3)
            {
                if (section2_del1_uttalanden_rubrik_arraylist.Contains("Uttalanden"))
                {
                    section2_del1_uttalanden_rubrik_arraylist.Remove("Uttalanden");
                }
            }

            if (section2_del1_uttalanden_rubrik_arraylist.Count > 2)
            {
                try
                {
                    if (section2_del1_uttalanden_rubrik_arraylist.Contains("Uttalanden med reservation"))
                    {
                        for (int j = 0; j < section2_del1_uttalanden_rubrik_arraylist.Count; j++)
                        {
                            if (section2_del1_uttalanden_rubrik_arraylist[j].ToString() == "Uttalanden med reservation")
                            {
                                section2_del1_uttalanden_text_rattvisande_bild_arraylist.RemoveAt(j);
                            }
                        }
                        section2_del1_uttalanden_rubrik_arraylist.Remove("Uttalanden med reservation");
                    }
                }
                catch (Exception) { }
            }


            // The first heading is taken as is, and each later one adds a lower-case " respektive
            // …" clause chosen by exact match. The final else catches any other string, not only
            // "Inget uttalande görs". Example: ["Uttalande med reservation", "Uttalande med
            // avvikande mening"] gives "Uttalande med reservation respektive uttalande med
            // avvikande mening".
            for (i = 0; i < section2_del1_uttalanden_rubrik_arraylist.Count; i++)
            {
                if (del1_uttalanden_rubrik == "")
                {
                    del1_uttalanden_rubrik = section2_del1_uttalanden_rubrik_arraylist[i].ToString();
                }
                else
                {
                    text = "";
                    if (section2_del1_uttalanden_rubrik_arraylist[i].ToString() == "Uttalanden")
                    {
                        text = " respektive uttalanden";
                    }
                    else if (section2_del1_uttalanden_rubrik_arraylist[i].ToString() == "Uttalande")
                    {
                        text = " respektive uttalande";
                    }
                    else if (section2_del1_uttalanden_rubrik_arraylist[i].ToString() == "Uttalande med reservation")
                    {
                        text = " respektive uttalande med reservation";
                    }
                    else if (section2_del1_uttalanden_rubrik_arraylist[i].ToString() == "Uttalande med avvikande mening")
                    {
                        text = " respektive uttalande med avvikande mening";
                    }
                    else
                        text = " respektive inget uttalande görs";

                    del1_uttalanden_rubrik = del1_uttalanden_rubrik + text;


                }
                if (del1_uttalanden_rubrik == "")
                    del1_uttalanden_rubrik = section2_del1_uttalanden_rubrik_arraylist[i].ToString();

                if (section2_del1_uttalanden_rubrik_arraylist.Count < 2)
                {
                    text = "";
                    if (section2_del1_uttalanden_rubrik_arraylist[i].ToString() == "Uttalanden")
                    {
                        if (i == section2_del1_uttalanden_rubrik_arraylist.Count - 1) text += " respektive uttalande";
                        else if (section2_del1_uttalanden_rubrik_arraylist[i].ToString() == "Uttalande med reservation")
                        {
                            if (i == section2_del1_uttalanden_rubrik_arraylist.Count - 1) text += " respektive uttalande med reservation";
                            else text += ", uttalande med reservation";
                        }
                        else if (section2_del1_uttalanden_rubrik_arraylist[i].ToString() == "Uttalande med avvikande mening")
                        {
                            if (i == section2_del1_uttalanden_rubrik_arraylist.Count - 1) text += " respektive uttalande med avvikande mening";
                            else text += ", uttalande med avvikande mening";
                        }
                        else if (i == section2_del1_uttalanden_rubrik_arraylist.Count - 1) text += " respektive inget uttalande görs";
                        else text += ", inget uttalande görs";
                    }

                    del1_uttalanden_rubrik = del1_uttalanden_rubrik + text;
                }

                // These checks run inside the loop after each append. Example: ["Uttalanden",
                // "Uttalande"] first yields "Uttalanden respektive uttalande", which collapses to
                // "Uttalanden". A heading such as "Uttalande med reservation respektive uttalanden
                // respektive uttalande" is shortened to "Uttalande med reservation respektive
                // uttalande".
                if (del1_uttalanden_rubrik == "Uttalanden respektive uttalande")
                    del1_uttalanden_rubrik = "Uttalanden";
                else if (del1_uttalanden_rubrik.Contains("respektive uttalanden respektive uttalande"))
                {
                    string strOld = "respektive uttalanden respektive uttalande";
                    string strNew = "respektive uttalande";
                    del1_uttalanden_rubrik = del1_uttalanden_rubrik.Replace(strOld, strNew);
                }

            }

            // No collected part 1 statement heading leaves the generic plural heading.
            if (del1_uttalanden_rubrik == "")
                del1_uttalanden_rubrik = "Uttalanden";

            // These checks run after the heading is built and replace it outright. The chain stops
            // at the first match, so the two no-evidence cases are tried before the error cases,
            // and when nothing matches the built heading stays.
            if (radio_section2_no_evidence.Checked && chk_section_2_RR.Checked && !chk_section_2_BR.Checked)
            {
                del1_uttalanden_rubrik = "Uttalande med reservation, inget uttalande görs respektive uttalande";
            }
            else if (radio_section2_no_evidence.Checked && !chk_section_2_RR.Checked && chk_section_2_BR.Checked)
            {
                del1_uttalanden_rubrik = "Uttalande med reservation, uttalande respektive inget uttalande görs";
            }

            else if (radio_section2_no_errors.Checked && radio_section1_errors.Checked && radio_section1_no_crucial_error.Checked)
            {
                del1_uttalanden_rubrik = "Uttalande med reservation respektive uttalande";
            }
            else if (radio_section2_errors.Checked && radio_section2_crucial_error.Checked && radio_section1_errors.Checked && radio_section1_crucial_error.Checked)
            {
                del1_uttalanden_rubrik = "Uttalanden med avvikande mening";
            }
            else if (radio_section2_no_errors.Checked && radio_section1_errors.Checked && radio_section1_crucial_error.Checked)
            {
                del1_uttalanden_rubrik = "Uttalande med avvikande mening respektve uttalande";
            }

            // Each fair-presentation text gets the basis heading in place of the "DEL 1 GRUND
            // RUBRIK" placeholder and a trailing "\r\n". The last break is removed by the Trim
            // below.
            for (i = 0; i < section2_del1_uttalanden_text_rattvisande_bild_arraylist.Count; i++)
            {
                text = section2_del1_uttalanden_text_rattvisande_bild_arraylist[i].ToString();
                text = text.Replace("DEL 1 GRUND RUBRIK", del1_grund_rubrik);

                if (del1_uttalanden_text_rattvisande_bild == "")
                    del1_uttalanden_text_rattvisande_bild = text + "\r\n";
                else
                    del1_uttalanden_text_rattvisande_bild = del1_uttalanden_text_rattvisande_bild + text + "\r\n";
            }

            // The dialog needs more than one fair-presentation text and the FleraLydelser_del_1
            // flag. MessageBox.Show blocks until the user answers, and the
            // MessageAlreadyShown_del_1 flag stops it from appearing again in later calls.
            if (!MessageAlreadyShown_del_1 && section2_del1_uttalanden_text_rattvisande_bild_arraylist.Count > 1
                && FleraLydelser_del_1)
            {
                MessageBox.Show("Då uttalandet i Del 1 blir en sammansatt lydelse behöver texten granskas.",
                                "Guide för revisionsberättelse", MessageBoxButtons.OK);
                MessageAlreadyShown_del_1 = true;
            }

            // The first text containing "avstyrk", "varken" or "avstår" is chosen and the loop
            // stops. If none matches, the last text wins. Example: ["…tillstyrker…",
            // "…avstyrker…", "…tillstyrker…"] picks the second. The placeholder is replaced before
            // the words are tested.
            for (i = 0; i < section2_del1_uttalanden_text_faststallande_arraylist.Count; i++)
            {
                text = section2_del1_uttalanden_text_faststallande_arraylist[i].ToString();
                if (text.Contains("DEL 1 GRUND RUBRIK"))
                    text = text.Replace("DEL 1 GRUND RUBRIK", del1_grund_rubrik);
                if (text.Contains("avstyrk"))
                {
                    del1_uttalanden_text_faststallande = text;
                    break;
                }
                if (text.Contains("varken"))
                {
                    del1_uttalanden_text_faststallande = text;
                    break;
                }
                if (text.Contains("avstår"))
                {
                    del1_uttalanden_text_faststallande = text;
                    break;
                }

                del1_uttalanden_text_faststallande = text;
            }

            // The standard sentence is used only when no "1UttRattvisande" text was collected. It
            // is built from the pronoun fields, strMbKc1, strMbKc2, cf and the year-end date typed
            // on the form.
            if (del1_uttalanden_text_rattvisande_bild == "")
            {
                del1_uttalanden_text_rattvisande_bild = "Enligt " + strMin_Var + " uppfattning har årsredovisningen" + strMbKc1 + " upprättats i enlighet med årsredovisningslagen och ger en i alla väsentliga avseenden rättvisande bild av " + strMbKc2 + " finansiella ställning per den " + txtYearEndDate.Text + " och av " + strDess_Dessas + " finansiella resultat" + cf + " för året enligt årsredovisningslagen. Förvaltningsberättelsen är förenlig med årsredovisningens" + strMbKc + " övriga delar.";
            }
            del1_uttalanden_text_rattvisande_bild = del1_uttalanden_text_rattvisande_bild.Trim();

            // Likewise, strFaststallande stands in when no "1UttFaststallande" text was collected.
            // Both parts are trimmed and then joined with one blank line.
            if (del1_uttalanden_text_faststallande == "")
                del1_uttalanden_text_faststallande = strFaststallande;
            del1_uttalanden_text_faststallande = del1_uttalanden_text_faststallande.Trim();
            del1_uttalanden_text = del1_uttalanden_text_rattvisande_bild + "\r\n\r\n" + del1_uttalanden_text_faststallande;

            // This variant differs from the standard sentence: it refers to the "Grund för
            // uttalanden" section and uses CompNameOrGroup instead of strMbKc2. It is built on
            // every call but used only under the condition below.
            string fortfarandeUttalandeMedReservation = "Enligt " + strMin_Var + " uppfattning har årsredovisningen" + strMbKc1 + ", förutom effekterna av det förhållande som beskrivs i avsnittet \"Grund för uttalanden\", upprättats i enlighet med årsredovisningslagen och ger en i alla väsentliga avseenden rättvisande bild av " + CompNameOrGroup + " finansiella ställning per den " + txtYearEndDate.Text + " och av " + strDess_Dessas + " finansiella resultat" + cf + " för året enligt årsredovisningslagen. Förvaltningsberättelsen är förenlig med årsredovisningens" + strMbKc + " övriga delar.";
            // The condition is the same one that sets the heading to "Uttalande med reservation
            // respektive uttalande" above. Any collected fair-presentation text is then discarded,
            // and only the approval paragraph is kept.
            if (radio_section2_no_errors.Checked && radio_section1_errors.Checked && radio_section1_no_crucial_error.Checked)
            {
                del1_uttalanden_text = fortfarandeUttalandeMedReservation + "\r\n\r\n" + del1_uttalanden_text_faststallande;
            }


            // A single Replace pass turns each run of three line breaks into two, counting from
            // the left.
            del1_uttalanden_text = del1_uttalanden_text.Replace("\r\n\r\n\r\n", "\r\n\r\n");





            // When both basis headings are present, only the "avvikande mening" heading is kept.
            if (section3_del2_grund_rubrik_arraylist.Contains("Grund för uttalande med reservation") && section3_del2_grund_rubrik_arraylist.Contains("Grund för uttalande med avvikande mening"))
                section3_del2_grund_rubrik_arraylist.Remove("Grund för uttalande med reservation");

            for (i = 0; i < section3_del2_grund_rubrik_arraylist.Count; i++)
            {
                if (del2_grund_rubrik == "")
                {
                    del2_grund_rubrik = section3_del2_grund_rubrik_arraylist[i].ToString();
                }
                else
                {
                    text = "";
                    if (section3_del2_grund_rubrik_arraylist[i].ToString() == "Grund för uttalande med reservation")
                    {
                        text = " respektive uttalande med reservation";
                    }
                    else if (section3_del2_grund_rubrik_arraylist[i].ToString() == "Grund för uttalande med avvikande mening")
                    {
                        text = " respektive uttalande med avvikande mening";
                    }
                    else
                        text = " respektive för att avstå från uttalande";

                    del2_grund_rubrik = del2_grund_rubrik + text;


                }
            }

            // As in part 1, any non-empty part 2 basis heading becomes the generic plural heading,
            // and that value is what goes into the "DEL 2 GRUND RUBRIK" placeholder.
            if (del2_grund_rubrik != "") del2_grund_rubrik = "Grund för uttalanden";

            // Joined the same way as the part 1 basis text, with a "\r\n" after each entry,
            // repeats included.
            for (i = 0; i < section3_del2_grund_text_arraylist.Count; i++)
            {
                del2_grund_text = del2_grund_text + section3_del2_grund_text_arraylist[i].ToString() + "\r\n";
            }


            // Same pair test as for part 1. It runs before the removal below, so having both
            // reservation and "avvikande mening" still sets FleraLydelser_del_2, and this method
            // never clears that flag.
            if ((!section3_del2_uttalanden_rubrik_arraylist.Contains("Uttalande med reservation")
                || !section3_del2_uttalanden_rubrik_arraylist.Contains("Uttalande med avvikande mening"))
                && (!section3_del2_uttalanden_rubrik_arraylist.Contains("Uttalande med reservation")
                || !section3_del2_uttalanden_rubrik_arraylist.Contains("Inget uttalande görs"))
                && (!section3_del2_uttalanden_rubrik_arraylist.Contains("Uttalande med avvikande mening")
                || !section3_del2_uttalanden_rubrik_arraylist.Contains("Inget uttalande görs")))
            {
            }
            else
            {
                FleraLydelser_del_2 = true;
            }

            // Only the "avvikande mening" heading is kept when both appear, so the joined heading
            // never names both.
            if (section3_del2_uttalanden_rubrik_arraylist.Contains("Uttalande med reservation")
                && section3_del2_uttalanden_rubrik_arraylist.Contains("Uttalande med avvikande mening"))
                section3_del2_uttalanden_rubrik_arraylist.Remove("Uttalande med reservation");

            // The same joining as part 1, without the collapsing steps. Example: ["Uttalande med
            // avvikande mening", "Inget uttalande görs"] gives "Uttalande med avvikande mening
            // respektive inget uttalande görs".
            for (i = 0; i < section3_del2_uttalanden_rubrik_arraylist.Count; i++)
            {
                if (del2_uttalanden_rubrik == "")
                {
                    del2_uttalanden_rubrik = section3_del2_uttalanden_rubrik_arraylist[i].ToString();
                }
                else
                {
                    text = "";
                    if (section3_del2_uttalanden_rubrik_arraylist[i].ToString() == "Uttalande")
                    {
                        text = " respektive uttalande";
                    }
                    else if (section3_del2_uttalanden_rubrik_arraylist[i].ToString() == "Uttalande med reservation")
                    {
                        text = " respektive uttalande med reservation";
                    }
                    else if (section3_del2_uttalanden_rubrik_arraylist[i].ToString() == "Uttalande med avvikande mening")
                    {
                        text = " respektive uttalande med avvikande mening";
                    }
                    else
                        text = " respektive inget uttalande görs";

                    del2_uttalanden_rubrik = del2_uttalanden_rubrik + text;
                }

            }

            // Both an empty heading and the lone singular "Uttalande" become "Uttalanden".
            if (del2_uttalanden_rubrik == "" || del2_uttalanden_rubrik == "Uttalande") del2_uttalanden_rubrik = "Uttalanden";


            // Each disposition text gets the part 2 basis heading in its placeholder and a
            // trailing "\r\n". Unlike part 1, the result is not trimmed.
            for (i = 0; i < section3_del2_disposition_text_arraylist.Count; i++)
            {
                text = section3_del2_disposition_text_arraylist[i].ToString();
                text = text.Replace("DEL 2 GRUND RUBRIK", del2_grund_rubrik);

                if (del2_uttalanden_text_resultatdisposition == "")
                    del2_uttalanden_text_resultatdisposition = text + "\r\n";
                else
                    del2_uttalanden_text_resultatdisposition = del2_uttalanden_text_resultatdisposition + text + "\r\n";
            }


            // The first text is kept unless a later one contains "avstyrk", and the last such text
            // wins. Example: ["…beviljar…", "…avstyrker…"] keeps the second.
            for (i = 0; i < section3_del2_ansvarsfrihet_text_arraylist.Count; i++)
            {
                text = section3_del2_ansvarsfrihet_text_arraylist[i].ToString();

                if (del2_uttalanden_text_ansvarsfrihet == "") del2_uttalanden_text_ansvarsfrihet = text;
                else if (text.Contains("avstyrk")) del2_uttalanden_text_ansvarsfrihet = text;
            }

            // When none of the four "neither"/"not ok" radio buttons is checked, the collected
            // texts are ignored and the standard recommendation sentence is built from the pronoun
            // and board-member fields. Otherwise the disposition text, which already ends in
            // "\r\n", is joined to the discharge text by another break, leaving a blank line
            // between them.
            if (!radio_section5_resultatdisposition_neither_ok_or_not.Checked
                && !radio_section5_resultatdisposition_not_ok.Checked
                && !radio_section6_ansvarsfrihet_neither_ok_or_not.Checked
                && !radio_section6_ansvarsfrihet_not_ok.Checked)
            {
                del2_uttalanden_text = strVersalJag_Vi + " tillstyrker att bolagsstämman " + strVinst_Forlust + " enligt förslaget i förvaltningsberättelsen och beviljar styrelsens " + strLedamot_Ledamoter + strVD + " ansvarsfrihet för räkenskapsåret.";
            }
            else
                del2_uttalanden_text = del2_uttalanden_text_resultatdisposition + "\r\n" + del2_uttalanden_text_ansvarsfrihet;


            // The dialog needs the FleraLydelser_del_2 flag and more than one text in either the
            // disposition list or the discharge list. It is shown at most once, as tracked by
            // MessageAlreadyShown_del_2.
            if (!MessageAlreadyShown_del_2 && (section3_del2_disposition_text_arraylist.Count > 1 || section3_del2_ansvarsfrihet_text_arraylist.Count > 1)
                && FleraLydelser_del_2)
            {
                MessageBox.Show("Då uttalandet i Del 2 blir en sammansatt lydelse behöver texten granskas.",
                                "Guide för revisionsberättelse", MessageBoxButtons.OK);
                MessageAlreadyShown_del_2 = true;
            }

            // Contains is case-sensitive, so only a heading holding the capitalised phrase counts.
            // "Inget uttalande görs" as the first heading sets the flag, but "Uttalande med
            // reservation respektive inget uttalande görs" does not.
            if (del1_uttalanden_rubrik.Contains("Inget uttalande görs") || del1_uttalanden_rubrik.Contains("Inga uttalanden görs"))
                Inget_Uttalande_Del_1 = true;
            else
                Inget_Uttalande_Del_1 = false;

            // The two part 2 flags follow the "neither" radio buttons directly and are recomputed
            // on every call.
            if (radio_section5_resultatdisposition_neither_ok_or_not.Checked)
                Inget_Uttalande_Del_2_Dispositioner = true;
            else
                Inget_Uttalande_Del_2_Dispositioner = false;

            if (radio_section6_ansvarsfrihet_neither_ok_or_not.Checked)
                Inget_Uttalande_Del_2_Ansvarsfrihet = true;
            else
                Inget_Uttalande_Del_2_Ansvarsfrihet = false;



            // The check is an exact string comparison with "false". Any other value, "False"
            // included, gets the longer second wording.
            if (Utdelning.Equals("false"))
                txtDispositioner = "Som underlag för " + strMitt_Vårt + " uttalande om styrelsens förslag till dispositioner beträffande bolagets vinst eller förlust har " + strJag_Vi + " granskat om förslaget är förenligt med aktiebolagslagen";
            else
                txtDispositioner = "Som underlag för " + strMitt_Vårt + " uttalande om styrelsens förslag till dispositioner beträffande bolagets vinst eller förlust har " + strJag_Vi + " granskat styrelsens motiverade yttrande samt ett urval av underlagen för detta för att kunna bedöma om förslaget är förenligt med aktiebolagslagen";


            // The sentence is closed here, and UtdelningMedStadganden decides whether it also
            // names the articles of association.
            if (!UtdelningMedStadganden)
            {
                txtDispositioner += ".";
            }
            else
            {
                txtDispositioner += " och bolagsordningen.";
            }



            // The introduction and responsibility paragraphs depend on the flags computed just
            // above, so those flags must be set first. With a part 1 opinion, part 2 takes the
            // first matching case: only the disposition flag set, only the discharge flag set,
            // Inget_Uttalande_Del_2, or the standard wording. If both flags are set and
            // Inget_Uttalande_Del_2 is false, the standard wording is used.
            if (!Inget_Uttalande_Del_1)
            {
                strInledning_Del_1 = strVersalJag_Vi + " har utfört en revision av årsredovisningen" + strBRalsoControlBR + strMbKc1 + " för " + CompName + " för " + FinYear + ".";

                strRevisors_Ansvar_Del_1 = strVersalMitt_Vårt + " ansvar är att uttala " + strMig_Oss + " om årsredovisningen" + strMbKc1 + " på grundval av " + strMin_Var + " revision. " + strVersalJag_Vi + " har utfört revisionen enligt International Standards on Auditing och god revisionssed i Sverige. Dessa standarder kräver att " + strJag_Vi + " följer yrkesetiska krav samt planerar och utför revisionen för att uppnå rimlig säkerhet att årsredovisningen" + strMbKc1 + " inte innehåller väsentliga felaktigheter.\r\nEn revision innefattar att genom olika åtgärder inhämta revisionsbevis om belopp och annan information i årsredovisningen" + strMbKc1 + ". Revisorn väljer vilka åtgärder som ska utföras, bland annat genom att bedöma riskerna för väsentliga felaktigheter i årsredovisningen" + strMbKc1 + ", vare sig dessa beror på oegentligheter eller misstag. Vid denna riskbedömning beaktar revisorn de delar av den interna kontrollen som är relevanta för hur bolaget upprättar årsredovisningen" + strMbKc1 + " för att ge en rättvisande bild i syfte att utforma granskningsåtgärder som är ändamålsenliga med hänsyn till omständigheterna, men inte i syfte att göra ett uttalande om effektiviteten i bolagets interna kontroll. En revision innefattar också en utvärdering av ändamålsenligheten i de redovisningsprinciper som har använts och av rimligheten i styrelsens uppskattningar i redovisningen, liksom en utvärdering av den övergripande presentationen i årsredovisningen" + strMbKc1 + ".";
                if (Inget_Uttalande_Del_2_Dispositioner && !Inget_Uttalande_Del_2_Ansvarsfrihet)
                {
                    strInledning_Del_2 = "Utöver " + strMin_Var + " revision av årsredovisningen" + strMbKc1 + " samt styrelsens" + strVD2 + " förvaltning har " + strJag_Vi + " haft i uppdrag att utföra en revision av förslaget till dispositioner beträffande bolagets vinst eller förlust för " + CompName + " för " + FinYear + ".";

                    strRevisors_Ansvar_Del_2 = strVersalMitt_Vårt + " ansvar är att med rimlig säkerhet uttala " + strMig_Oss + " om förslaget till dispositioner beträffande bolagets vinst eller förlust och om förvaltningen på grundval av att " + strJag_Vi + " utfört revisionen enligt god revisionssed i Sverige. På grund av det förhållande som beskrivs i stycket nedan som anger grunden för att " + strJag_Vi + " avstår från att uttala " + strMig_Oss + ", har " + strJag_Vi + " inte kunnat inhämta tillräckliga och ändamålsenliga revisionsbevis som grund för " + strMitt_Vårt + " uttalande om förslaget till dispositioner i revisionsberättelsen.";


                }
                else if (!Inget_Uttalande_Del_2_Dispositioner && Inget_Uttalande_Del_2_Ansvarsfrihet)
                {
                    strInledning_Del_2 = "Utöver " + strMin_Var + " revision av årsredovisningen" + strMbKc1 + " och förslaget till dispositioner beträffande bolagets vinst eller förlust har " + strJag_Vi + " haft i uppdrag att utföra en revision av styrelsens" + strVD2 + " förvaltning för " + CompName + " för " + FinYear + ".";

                    // txtDispositioner is placed between line breaks inside this paragraph, so it
                    // must be built before this branch runs.
                    strRevisors_Ansvar_Del_2 = strVersalMitt_Vårt + " ansvar är att med rimlig säkerhet uttala " + strMig_Oss + " om förslaget till dispositioner beträffande bolagets vinst eller förlust och om förvaltningen på grundval av att " + strJag_Vi + " utfört revisionen enligt god revisionssed i Sverige. " + "\r\n" + txtDispositioner + "\r\n" + "På grund av det förhållande som beskrivs i stycket nedan som anger grunden för att " + strJag_Vi + " avstår från att uttala " + strMig_Oss + ", har " + strJag_Vi + " inte kunnat inhämta tillräckliga och ändamålsenliga revisionsbevis som grund för " + strMitt_Vårt + " uttalande om ansvarsfrihet i revisionsberättelsen.";
                }
                else if (Inget_Uttalande_Del_2)
                {
                    strInledning_Del_2 = "Utöver " + strMin_Var + " revision av årsredovisningen" + strMbKc1 + " har " + strJag_Vi + " haft i uppdrag att utföra en revision av förslaget till dispositioner beträffande bolagets vinst eller förlust samt styrelsens" + strVD2 + " förvaltning för " + CompName + " för " + FinYear + ".";

                    strRevisors_Ansvar_Del_2 = strVersalMitt_Vårt + " ansvar är att med rimlig säkerhet uttala " + strMig_Oss + " om förslaget till dispositioner beträffande bolagets vinst eller förlust och om förvaltningen på grundval av att " + strJag_Vi + " utfört revisionen enligt god revisionssed i Sverige. På grund av det förhållande som beskrivs i stycket nedan som anger grunden för att " + strJag_Vi + " avstår från att uttala " + strMig_Oss + ", har " + strJag_Vi + " dock inte kunnat inhämta tillräckliga och ändamålsenliga revisionsbevis som grund för uttalanden i revisionsberättelsen.";
                }
                else
                {
                    strInledning_Del_2 = "Utöver " + strMin_Var + " revision av årsredovisningen" + strMbKc1 + " har " + strJag_Vi + " även utfört en revision av förslaget till dispositioner beträffande bolagets vinst eller förlust samt styrelsens" + strVD2 + " förvaltning för " + CompName + " för " + FinYear + ".";

                    strRevisors_Ansvar_Del_2 = strVersalMitt_Vårt + " ansvar är att med rimlig säkerhet uttala " + strMig_Oss + " om förslaget till dispositioner beträffande bolagets vinst eller förlust och om förvaltningen på grundval av " + strMin_Var + " revision. " + strVersalJag_Vi + " har utfört revisionen enligt god revisionssed i Sverige.\r\n" + txtDispositioner + "\r\nSom underlag för " + strMitt_Vårt + " uttalande om ansvarsfrihet har " + strJag_Vi + " utöver " + strMin_Var + " revision av årsredovisningen" + strMbKc1 + " granskat väsentliga beslut, åtgärder och förhållanden i bolaget för att kunna bedöma om " + strLedamot_Ledamoter2 + " är ersättningsskyldig mot bolaget. " + strVersalJag_Vi + " har även granskat om " + strLedamot_Ledamoter2 + " på annat sätt har handlat i strid med aktiebolagslagen, årsredovisningslagen eller bolagsordningen.";
                }
            }
            else
            {
                // With no part 1 opinion, the part 1 texts say the audit was only assigned and
                // state that audit evidence could not be obtained.
                strInledning_Del_1 = strVersalJag_Vi + " har haft i uppdrag att utföra en revision av årsredovisningen" + strMbKc1 + " för " + CompName + " för " + FinYear + ".";

                strRevisors_Ansvar_Del_1 = strVersalMitt_Vårt + " ansvar är att uttala " + strMig_Oss + " om årsredovisningen" + strMbKc1 + " på grundval av att " + strJag_Vi + " utfört revisionen enligt International Standards on Auditing och god revisionssed i Sverige. På grund av det förhållande som beskrivs i stycket som anger grunden för att " + strJag_Vi + " avstår från att uttala " + strMig_Oss + ", har " + strJag_Vi + " dock inte kunnat inhämta tillräckliga och ändamålsenliga revisionsbevis som grund för uttalanden i revisionsberättelsen.";

                // Only two cases are handled here. When Inget_Uttalande_Del_2_Ansvarsfrihet is
                // true and Inget_Uttalande_Del_2 is false, strInledning_Del_2 and
                // strRevisors_Ansvar_Del_2 are not assigned and keep whatever values they held
                // before this call.
                if (!Inget_Uttalande_Del_2_Ansvarsfrihet)
                {
                    strInledning_Del_2 = "Utöver " + strMin_Var + " revision av årsredovisningen" + strMbKc1 + " samt styrelsens" + strVD2 + " förvaltning har " + strJag_Vi + " haft i uppdrag att utföra en revision av förslaget till dispositioner beträffande bolagets vinst eller förlust för " + CompName + " för " + FinYear + ".";

                    strRevisors_Ansvar_Del_2 = strVersalMitt_Vårt + " ansvar är att med rimlig säkerhet uttala " + strMig_Oss + " om förslaget till dispositioner beträffande bolagets vinst eller förlust och om förvaltningen på grundval av att " + strJag_Vi + " utfört revisionen enligt god revisionssed i Sverige. På grund av det förhållande som beskrivs i stycket nedan som anger grunden för att " + strJag_Vi + " avstår från att uttala " + strMig_Oss + ", har " + strJag_Vi + " inte kunnat inhämta tillräckliga och ändamålsenliga revisionsbevis som grund för " + strMitt_Vårt + " uttalande om förslaget till dispositioner i revisionsberättelsen.";


                }
                else if (Inget_Uttalande_Del_2)
                {
                    strInledning_Del_2 = "Utöver att " + strJag_Vi + " haft i uppdrag att utföra en revision av årsredovisningen" + strMbKc1 + " har " + strJag_Vi + " haft i uppdrag att utföra en revision av förslaget till dispositioner beträffande bolagets vinst eller förlust samt styrelsens" + strVD2 + " förvaltning för " + CompName + " för " + FinYear + ".";

                    strRevisors_Ansvar_Del_2 = strVersalMitt_Vårt + " ansvar är att med rimlig säkerhet uttala " + strMig_Oss + " om förslaget till dispositioner beträffande bolagets vinst eller förlust och om förvaltningen på grundval av att " + strJag_Vi + " utfört revisionen enligt god revisionssed i Sverige. På grund av det förhållande som beskrivs i stycket nedan som anger grunden för att " + strJag_Vi + " avstår från att uttala " + strMig_Oss + ", har " + strJag_Vi + " dock inte kunnat inhämta tillräckliga och ändamålsenliga revisionsbevis som grund för uttalanden i revisionsberättelsen.";


                }

            }



            string[] wordList;
            string innehallet;

            // The prolog is built only when part 1 has an opinion and a heading. The heading's
            // first word chooses the possessive, and a possessive is also put after the first
            // "respektive" before the qualifying word.
            if (!Inget_Uttalande_Del_1 && del1_uttalanden_rubrik != "")
            {
                wordList = del1_uttalanden_rubrik.Split(' ');

                del1_prolog = strVersalJag_Vi + " anser att de revisionsbevis " + strJag_Vi + " har inhämtat är tillräckliga och ändamålsenliga som grund för ";

                innehallet = del1_uttalanden_rubrik;
                // IndexOf gives the start of "respektive", and +10 points just past that
                // ten-letter word. Example: in "Uttalande med reservation respektive uttalande",
                // the phrase starts at 26, so the insert lands at 36 and gives "… respektive " +
                // strMitt_Vårt + " uttalande". The plural test comes first, and the singular test
                // excludes the plural case, so at most one insert is applied.
                if (del1_uttalanden_rubrik.Contains("respektive uttalanden"))
                    innehallet = del1_uttalanden_rubrik.Insert(del1_uttalanden_rubrik.IndexOf("respektive uttalanden") + 10, " " + strMina_Våra);
                if (del1_uttalanden_rubrik.Contains("respektive uttalande") && !del1_uttalanden_rubrik.Contains("respektive uttalanden"))
                    innehallet = del1_uttalanden_rubrik.Insert(del1_uttalanden_rubrik.IndexOf("respektive uttalande") + 10, " " + strMitt_Vårt);

                // A first word ending in 'n' is treated as plural and takes strMina_Våra;
                // otherwise strMitt_Vårt is used. "Uttalanden" ends in 'n', while "Uttalande" and
                // "Uttalande med reservation" do not. The whole heading, inserted possessive
                // included, is lower-cased.
                if (wordList[0][wordList[0].Length - 1] == 'n')
                    del1_prolog = del1_prolog + strMina_Våra + " " + innehallet.ToLower() + ".";
                else
                    del1_prolog = del1_prolog + strMitt_Vårt + " " + innehallet.ToLower() + ".";


                // Only the no-opinion clause is removed, so the rest of the part 1 prolog remains.
                // For part 2, the check at the end drops the whole prolog instead.
                if (del1_prolog.Contains(" respektive inget uttalande görs"))
                    del1_prolog = del1_prolog.Replace(" respektive inget uttalande görs", "");
            }
            else del1_prolog = "";

            // The same construction as part 1, driven by Inget_Uttalande_Del_2, which this method
            // reads but does not set.
            if (!Inget_Uttalande_Del_2 && del2_uttalanden_rubrik != "")
            {
                wordList = del2_uttalanden_rubrik.Split(' ');

                del2_prolog = strVersalJag_Vi + " anser att de revisionsbevis " + strJag_Vi + " har inhämtat är tillräckliga och ändamålsenliga som grund för ";

                innehallet = del2_uttalanden_rubrik;
                if (del2_uttalanden_rubrik.Contains("respektive uttalanden"))
                    innehallet = del2_uttalanden_rubrik.Insert(del2_uttalanden_rubrik.Length - 11, " " + strMina_Våra);
                // Singular case: as in Del 1, the offset puts the possessive just after the
                // 10-letter word "respektive".
                if (del2_uttalanden_rubrik.Contains("respektive uttalande") && !del2_uttalanden_rubrik.Contains("respektive uttalanden"))
                    innehallet = del2_uttalanden_rubrik.Insert(del2_uttalanden_rubrik.IndexOf("respektive uttalande") + 10, " " + strMitt_Vårt);

                // Same plural rule as part 1: a first word ending in 'n' selects strMina_Våra.
                if (wordList[0][wordList[0].Length - 1] == 'n')
                    del2_prolog = del2_prolog + strMina_Våra + " " + innehallet.ToLower() + ".";
                else
                    del2_prolog = del2_prolog + strMitt_Vårt + " " + innehallet.ToLower() + ".";
            }
            else del2_prolog = "";

            // The prolog is already lower-cased, so this lower-case test catches a no-opinion
            // clause in any position, including one that came from the capitalised first heading.
            // The whole part 2 prolog is then cleared.
            if (del2_prolog.Contains("inget uttalande görs"))
                del2_prolog = "";

        }
    }
}
