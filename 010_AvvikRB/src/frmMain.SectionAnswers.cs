/*
 * Drives the answer controls of a sectioned audit report guide. Radio buttons, text boxes and a
 * combo of worked examples decide which section controls are enabled and which image from
 * imageList1 each one shows. Section 2's answer gates Section1, section 1's answer gates Section4,
 * section 4's choices enable Section5, and section 5's answer gates Section6. Every path ends in
 * btnNext_UpdateEnabled, so the Next button tracks the same state. btnContinue_Click loads an
 * example by setting radios and texts, and the CheckedChanged and TextChanged handlers below react
 * to those changes just as they would to clicks. The fields b2, b3, b4 and b6 are set by these
 * handlers, and while one is true the matching else branch no longer disables the next section.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AvvikRB
{
	public partial class frmMain : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Converts a date-as-a-string to a DateTime
        /// </summary>
        /// <param name="s">string</param>
        /// <returns>DateTime</returns>
        private DateTime StringToDate(string s)
        {
            // Starts as the default DateTime, 0001-01-01 00:00:00. The method returns this value
            // for an empty string and for any input that fails to parse.
            DateTime dt = new DateTime();

            try
            {
                // An empty string skips parsing altogether. A null argument passes this test, then
                // throws on Contains and lands in the catch like any other bad input.
                if(s != "")
                {
                    // Only a bare eight-character value that parses to more than 10000000 is
                    // reformatted. int.Parse throws on non-digits, which also ends in the catch. A
                    // value with a leading zero, such as 01234567, parses to 1234567, fails the
                    // bound and goes straight to DateTime.Parse unchanged.
                    if(!s.Contains("-") && s.Length == 8 && int.Parse(s) > 10000000)
                    {
                        // Inserting at 6 before inserting at 4 keeps the second index pointing at
                        // the right place. For example, 20240315 becomes 202403-15 and then
                        // 2024-03-15.
                        s = s.Insert(6, "-");
                        s = s.Insert(4, "-");
                    }

                    // DateTime.Parse uses the current culture, so inputs in formats other than
                    // YYYY-MM-DD can also succeed here.
                    dt = DateTime.Parse(s);
                }

                return dt;
            }

            catch(Exception)
            {
                // The message tells the user the date must be in YYYY-MM-DD form. The caller still
                // gets the default date back, so from the return value alone a failure looks the
                // same as an empty input.
                System.Windows.Forms.MessageBox.Show("Datumet är inte av rätt format. Formatet ska vara: YYYY-MM-DD.", "Guide för revisionsberättelse");
                return dt;
            }
        }

        /// <summary>
        /// Re-enables every section control except Section3, then calls UpdateData and
        /// SetSectionStatus for indices 0 through 7, in that order. btnContinue_Click calls it as
        /// the last step of each example, after the radio and text handlers have already run.
        /// </summary>
        private void UpdateSections()
        {
            Section1.Enabled = true;
            Section2.Enabled = true;
            Section4.Enabled = true;
            Section5.Enabled = true;
            Section6.Enabled = true;
            Section7.Enabled = true;
            Section8.Enabled = true;

            UpdateData();

            for (int i = 0; i < 8; i++)
            {
                SetSectionStatus(i);
            }
        }

        /// <summary>
        /// Loads the example chosen in cbo_section0 into the answer controls. The Yes/No question
        /// is asked before the index is checked, so with index 0 or any index above 12 the user is
        /// still prompted but nothing changes. Each branch calls Reset first and then checks
        /// radios. Setting Checked to true raises CheckedChanged, so the handlers below update
        /// images, panels and enabling exactly as they do for a click.
        /// </summary>
        private void btnContinue_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DialogResult userResponse = System.Windows.Forms.MessageBox.Show(
                "Vill du utforma revisionsberättelsen med detta exempel som grund?", 
                "Guide för revisionsberättelse", 
                System.Windows.Forms.MessageBoxButtons.YesNo);

            // Indices 1 to 12 here line up with the descriptions set in
            // cbo_section0_SelectedIndexChanged. A new example needs a branch at the same index in
            // both methods.
            if (cbo_section0.SelectedIndex == 1)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    // Most branches answer each section with its no-error or ok choice and differ
                    // only in the remarks text written to txt_section7.
                    radio_section1_no_errors.Checked = true;
                    radio_section2_no_errors.Checked = true;
                    radio_section4_no_need_for_information.Checked = true;
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_no_remarks.Checked = true;
                    UpdateSections();
                }
            }

            else if (cbo_section0.SelectedIndex == 2)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    radio_section1_no_errors.Checked = true;
                    radio_section2_no_errors.Checked = true;
                    radio_section4_no_need_for_information.Checked = true;
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_remarks.Checked = true;
                    txt_section7.Text = "Styrelsen/Verkställande direktören har under året beviljat ett lån på XX kronor i strid med 21 kap. aktiebolagslagen.";
                    UpdateSections();
                }
            }

            else if (cbo_section0.SelectedIndex == 3)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    radio_section1_no_errors.Checked = true;
                    radio_section2_no_errors.Checked = true;
                    radio_section4_no_need_for_information.Checked = true;
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_remarks.Checked = true;
                    txt_section7.Text = "Årsredovisningen har inte upprättats i sådan tid att det varit möjligt att, enligt 7 kap. 10 § aktiebolagslagen, hålla bolagsstämma inom sex månader efter räkenskapsårets utgång.";
                    UpdateSections();
                }
            }

            else if (cbo_section0.SelectedIndex == 4)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    radio_section1_no_errors.Checked = true;
                    radio_section2_no_errors.Checked = true;
                    radio_section4_no_need_for_information.Checked = true;
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_remarks.Checked = true;
                    txt_section7.Text = "Som framgår av årsredovisningens balansräkning understiger bolagets egna kapital hälften av aktiekapitalet, varför styrelsen har en skyldighet att, enligt 25 kap. 13 § aktiebolagslagen, upprätta en kontrollbalansräkning. Någon kontrollbalansräkning har inte upprättats.";
                    UpdateSections();
                }
            }

            else if (cbo_section0.SelectedIndex == 5)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    // radio_section1_errors is checked before txt_section1 is filled for a reason.
                    // Its CheckedChanged handler calls section1_reset, which empties txt_section1,
                    // so text written first would be wiped.
                    radio_section1_errors.Checked = true;
                    // Assigning the text raises txt_section1_TextChanged. With the errors radio
                    // checked and non-blank text, that handler enables Section4.
                    txt_section1.Text = "I förvaltningsberättelsen saknas upplysning om att det föreligger en skyldighet för styrelsen att upprätta en kontrollbalansräkning.";
                    radio_section2_no_errors.Checked = true;
                    radio_section4_no_need_for_information.Checked = true;
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_remarks.Checked = true;
                    txt_section7.Text = "Som framgår av årsredovisningens balansräkning understiger bolagets egna kapital hälften av aktiekapitalet, varför styrelsen har en skyldighet att, enligt 25 kap. 13 § aktiebolagslagen, upprätta en kontrollbalansräkning. Någon kontrollbalansräkning har inte upprättats.";
                    UpdateSections();
                }
            }

            else if (cbo_section0.SelectedIndex == 6)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    radio_section1_no_errors.Checked = true;
                    radio_section2_no_errors.Checked = true;
                    radio_section4_no_need_for_information.Checked = true;
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_remarks.Checked = true;
                    txt_section7.Text = "Under året har bolagets egna kapital understigit hälften av aktiekapitalet, varför styrelsen har haft en skyldighet att, enligt 25 kap. 13 § aktiebolagslagen, upprätta en kontrollbalansräkning. Någon kontrollbalansräkning har inte upprättats.";
                    UpdateSections();
                }
            }

            else if (cbo_section0.SelectedIndex == 7)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    radio_section1_no_errors.Checked = true;
                    radio_section2_no_errors.Checked = true;
                    radio_section4_no_need_for_information.Checked = true;
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_remarks.Checked = true;
                    txt_section7.Text = "Under året har bolagets egna kapital understigit hälften av aktiekapitalet, varför styrelsen, enligt 25 kap. 13 § aktiebolagslagen, har upprättat en kontrollbalansräkning. Styrelsen har dock inte kallat till en första kontrollstämma. (alt. Någon första kontrollstämma har dock inte hållits).";
                    UpdateSections();
                }
            }

            else if (cbo_section0.SelectedIndex == 8)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    radio_section1_no_errors.Checked = true;
                    radio_section2_no_errors.Checked = true;
                    radio_section4_no_need_for_information.Checked = true;
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_remarks.Checked = true;
                    txt_section7.Text = "Som framgår av årsredovisningens balansräkning understiger bolagets egna kapital hälften av aktiekapitalet, varför styrelsen, enligt 25 kap. 13 § aktiebolagslagen, har upprättat en kontrollbalansräkning. En första kontrollstämma hölls den XX. Eftersom någon andra kontrollstämma inte hållits inom åtta månader har styrelsen i strid med 25 kap. 17§ aktiebolagslagen underlåtit att ansöka hos tingsrätten om att bolaget ska gå i likvidation.";
                    UpdateSections();
                }
            }

            else if (cbo_section0.SelectedIndex == 9)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    radio_section1_no_errors.Checked = true;
                    radio_section2_no_errors.Checked = true;
                    radio_section4_no_need_for_information.Checked = true;
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_remarks.Checked = true;
                    txt_section7.Text = "Som framgår av årsredovisningens balansräkning understiger bolagets egna kapital hälften av aktiekapitalet, varför styrelsen, enligt 25 kap. 13 och 16 §§ aktiebolagslagen, har upprättat två kontrollbalansräkningar. Även den andra kontrollbalansräkningen utvisar att det egna kapitalet understiger aktiekapitalet. Någon ansökan hos tingsrätten om beslut om likvidation, enligt 25 kap. 17 § aktiebolagslagen, har inte gjorts trots att det förflutit mer än två veckor efter den andra kontrollstämman.";
                    UpdateSections();
                }
            }

            else if (cbo_section0.SelectedIndex == 10)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    // Same order as the index 5 example: the errors radio first, then the text, so
                    // section1_reset cannot clear the description.
                    radio_section1_errors.Checked = true;
                    txt_section1.Text = "Under året har styrelsen upprättat en kontrollbalansräkning, vilket är en väsentlig händelse som ska beskrivas i årsredovisningens förvaltningsberättelse. Någon uppgift om att kontrollbalansräkning har upprättats finns dock inte.";
                    radio_section2_no_errors.Checked = true;
                    radio_section4_no_need_for_information.Checked = true;
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_no_remarks.Checked = true;
                    UpdateSections();
                }
            }

            else if (cbo_section0.SelectedIndex == 11)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    radio_section1_no_errors.Checked = true;
                    radio_section2_no_errors.Checked = true;
                    // This example is the only one that answers section 4 with the
                    // need-for-information choice. Its text goes into txt_section4_fortsatt_drift,
                    // whose TextChanged handler calls section4_Changed.
                    radio_section4_need_for_information.Checked = true;
                    txt_section4_fortsatt_drift.Text = "Utan att det påverkar mina uttalanden ovan vill jag fästa uppmärksamheten på förvaltningsberättelsen och not X i årsredovisningen av vilka framgår att bolaget redovisar en förlust på 1 000 tkr för det år som slutade den 31 december 20X1 och att bolagets kortfristiga skulder per detta datum översteg dess totala tillgångar med 500 tkr. Dessa förhållanden tyder, tillsammans med de andra omständigheter som nämns i not X, på att det finns en väsentlig osäkerhetsfaktor som kan leda till betydande tvivel om företagets förmåga att fortsätta verksamheten.";
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_remarks.Checked = true;
                    txt_section7.Text = "Som framgår av årsredovisningens balansräkning understiger bolagets egna kapital hälften av aktiekapitalet, varför styrelsen, enligt 25 kap. 13 och 16 §§ aktiebolagslagen, har upprättat två kontrollbalansräkningar. Även den andra kontrollbalansräkningen utvisar att det egna kapitalet understiger aktiekapitalet. Någon ansökan hos tingsrätten om beslut om likvidation, enligt 25 kap. 17 § aktiebolagslagen, har inte gjorts trots att det förflutit mer än två veckor efter den andra kontrollstämman.";
                    UpdateSections();
                }
            }

            else if (cbo_section0.SelectedIndex == 12)
            {
                if (userResponse == DialogResult.Yes)
                {
                    Reset();
                    radio_section1_no_errors.Checked = true;
                    radio_section2_no_errors.Checked = true;
                    radio_section4_no_need_for_information.Checked = true;
                    radio_section5_resultatdisposition_ok.Checked = true;
                    radio_section6_ansvarsfrihet_ok.Checked = true;
                    radio_section7_remarks.Checked = true;
                    txt_section7.Text = "Vid en extra bolagsstämma den DD februari ÅÅÅÅ fattades beslut om utdelning uppgående till ett belopp om 1 000 tkr, vilket senare har utbetalats till aktieägarna. Eftersom bolagets senast fastställda balansräkning vid tidpunkten enbart utvisade att det fria egna kapitalet uppgick till 500 tkr skulle styrelsen, enligt 17 kap. aktiebolagslagen, ha vägrat att verkställa beslutet till den del som översteg 500 tkr. Om aktieägarna inte återbetalar det felaktigt utbetalda beloppet kan styrelseledamöterna [och den verkställande direktören] bli skyldiga att täcka denna brist.";
                    UpdateSections();
                }
            }
        }

		/// <summary>
		/// Shows the case text for the chosen example and enables btnContinue only for indices 2 to
		/// 12. Indices 0 and 1 clear the text and disable the button. Any other index, including -1
		/// when nothing is selected, matches no case and leaves both untouched.
		/// </summary>
		private void cbo_section0_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            switch (cbo_section0.SelectedIndex)
            {
                case 0:
                    txtExampleDescription.Text = "";
                    btnContinue.Enabled = false;
                    break;
                case 1:
                    txtExampleDescription.Text = "";
                    btnContinue.Enabled = false;
                    break;
                case 2:
                    txtExampleDescription.Text = "Vid revisionen framkommer det att VD under året har plockat ut 100 000 kr ur bolaget som han använt för att finansiera ett privat inköp av en bil. VD har för avsikt att återbetala beloppet. Revisorn bedömer att VD har ekonomiska möjligheter att återbetala den uppkomna fordran.";
                    btnContinue.Enabled = true;
                    break;
                case 3:
                    txtExampleDescription.Text = "Bolaget, som har kalenderår som räkenskapsår, överlämnar årsredovisningen till revisorn först i mitten av juni. Till följd av de revisionsåtgärder som revisorn måste vidta kan revisionsberättelsen inte skrivas under förrän i mitten av juli. I detta fall förtjänar att påpekas att anmärkningen görs för brott mot aktiebolagslagen och inte för brott mot årsredovisningslagen. Detta eftersom en anmärkning för brott mot årsredovisningslagen ska ta sikte på att årsredovisningen har upprättats, dvs. undertecknats av styrelsen, i rätt tid men av någon anledning därefter inte skickats i tid till revisorn.";
                    btnContinue.Enabled = true;
                    break;
                case 4:
                    txtExampleDescription.Text = "Av balansräkningen i bolagets årsredovisning framgår att mer än hälften av bolagets aktiekapital är förbrukat. Styrelsen har dock inte upprättat någon kontrollbalansräkning trots att den borde ha gjort detta. Bolaget har dock i förvaltningsberättelsen redogjort för att en kontrollbalansräkning borde ha upprättats.";
                    btnContinue.Enabled = true;
                    break;
                case 5:
                    txtExampleDescription.Text = "Av balansräkningen i bolagets årsredovisning framgår att mer än hälften av bolagets aktiekapital är förbrukat. Styrelsen har dock inte upprättat någon kontrollbalansräkning trots att den borde ha gjort detta. Till skillnad från föregående exempel har styrelsen inte skrivit i förvaltningsberättelsen att styrelsen är skyldig att upprätta en kontrollbalansräkning.";
                    btnContinue.Enabled = true;
                    break;
                case 6:
                    txtExampleDescription.Text = "I början av året har bolagets kapital understigit hälften av det registrerade aktiekapitalet. För att åtgärda situationen har ägaren tio månader senare gjort ett aktieägartillskott, varför årsredovisningens balansräkning inte utvisar någon brist. Någon kontrollbalansräkning upprättades dock inte. Erforderlig information har lämnats i förvaltningsberättelsen.";
                    btnContinue.Enabled = true;
                    break;
                case 7:
                    txtExampleDescription.Text = "Under året har bolaget drabbats av en kapitalbrist, varför styrelsen upprättat en kontrollbalansräkning. Kontrollbalansräkningen utvisade att mer än hälften av aktiekapitalet var förbrukat. Eftersom styrelsen uppfattade att bolagets kapitalsituation snart skulle förbättras hölls aldrig någon första kontrollstämma. Erforderlig information har lämnats i förvaltningsberättelsen. Den formella anmärkningen som görs handlar dock inte om att stämman inte hölls eftersom det krav som aktiebolagslagen ställer på styrelsen är att den ska utfärda en kallelse till en sådan stämma. Om bolaget är ett mindre bolag, vari kallelser till stämma normalt inte utfärdas, kan det dock inte anses vara fel att göra en anmärkning på att någon kontrollstämma inte har hållits.";
                    btnContinue.Enabled = true;
                    break;
                case 8:
                    txtExampleDescription.Text = "Under året har bolaget drabbats av en kapitalbrist, varför styrelsen upprättat en kontrollbalansräkning. Vid den efterföljande kontrollstämman beslöt aktieägarna att driva bolaget vidare. Någon andra kontrollstämma har dock inte hållits. Erforderlig information har lämnats i förvaltningsberättelsen. Även i detta fall ska den formella anmärkningen inte göras på att stämman inte har hållits eller att någon andra kontrollbalansräkning inte upprättats. I stället ska revisorn anmärka på att styrelsen inte vidtagit den åtgärd som lagen ålägger den när stämma inte har hållits, nämligen att ansöka om att bolaget ska försättas i likvidation.";
                    btnContinue.Enabled = true;
                    break;
                case 9:
                    txtExampleDescription.Text = "Under året har bolaget drabbats av en kapitalbrist, varför styrelsen upprättat en kontrollbalansräkning. Bolaget har därefter hållit både en första och en andra kontrollstämma. Vid dessa har aktieägarna beslutat om fortsatt drift, trots att de båda kontrollbalansräkningarna som styrelsen upprättat utvisar att bolagets kapital inte är intakt. Erforderlig information har lämnats i förvaltningsberättelsen.";
                    btnContinue.Enabled = true;
                    break;
                case 10:
                    txtExampleDescription.Text = "Under året har bolaget upprättat en kontrollbalansräkning. Kapitalet har därefter återställts och bolaget har då upprättat en ny kontrollbalansräkning som utvisar detta. I förvaltningsberättelsen finns dock ingen uppgift om att bolaget drabbats av kapitalbrist och att kontrollbalansräkning upprättats.";
                    btnContinue.Enabled = true;
                    break;
                case 11:
                    txtExampleDescription.Text = "Bolaget har under en rad år redovisat förluster. Årets förlust uppgår till 1000 tkr och under året har bolaget drabbats av en kapitalbrist, varför styrelsen upprättat en kontrollbalansräkning. Vid de två därefter följande kontrollstämmorna har aktieägarna beslutat om fortsatt drift trots att bolagets kapital alltjämt inte är intakt. Revisorn gör bedömningen att bolaget inom tolv månader inte har förmåga att betala sina skulder om inte aktieägarna gör aktieägartillskott. Bolaget har i förvaltningsberättelsen beskrivit problemet och revisorn gör bedömningen att beskrivningen är korrekt och ger en rättvisande bild av bolagets situation.";
                    btnContinue.Enabled = true;
                    break;
                case 12:
                    txtExampleDescription.Text = "Bolaget, som har kalenderår som räkenskapsår, har i sin senast fastställda balansräkning ett fritt eget kapital på 500 tkr. Verksamheten går bra och på balansdagen uppgår det fria egna kapitalet till 1 500 tkr. I årsredovisningens balansräkning anges därför det fria egna kapitalet till 1 500 tkr. Vid en extra bolagsstämma i februari, efter att årsredovisningen upprättats men innan revisionsberättelsen avgivits, beslutar stämman om utdelning på 1 000 tkr till aktieägarna. I sitt förslag till disposition föreslår styrelsen att årets vinst balanseras vidare i ny räkning. Eftersom beslutet om vinstudelning tagits på stämma efter balansdagen kommer detta inte att påverka årsredovisningens balansräkning. Det blir därför inte aktuellt med något modifierat uttalande i första delen. Eftersom dispositionsförslaget endast innebär att årets resultat ska föras över i ny räkning finns det ingen grund för att avstyrka detta. Om förslaget däremot innebär en vinstutdelning så måste självfallet den extra utdelningen beaktas. Detta leder i sin tur till att mer än 500 tkr inte är tillgängligt för utdelning vid den ordinarie stämman, trots att balansräkningen utvisar ett eget kapital på 1 500 tkr. Revisionsberättelsen kommer dock att innehålla en övrig upplysning eftersom utdelningen i februari stred mot kapitalskyddsreglerna i 17 kap. aktiebolagslagen. Upplysningen som görs riktas dock inte mot själva utdelningsbeslutet, eftersom detta fattats av bolagsstämman som revisorn inte utövar tillsyn över. I stället ska det upplysas om att styrelsen verkställt beslutet, trots att det stred mot aktiebolagslagen. Det bör även upplysas om att styrelseledamöterna kan bli skyldiga att betala tillbaka beloppet till bolaget. Någon påverkan på frågan om styrelsens ansvarsfrihet får inte beslutet, varken detta år eller nästa, eftersom det här är fråga om en särreglerad ersättningsskyldighet i aktiebolagslagen och inte en fråga om skadestånd enligt 29 kap. i aktiebolagslagen. Revisionsberättelsen för nästa räkenskapsår, det räkenskapsår då beslutet verkställts, kommer att innehålla en anmärkning.";
                    btnContinue.Enabled = true;
                    break;
            }
		}

		/// <summary>
		/// Answering no errors in section 1 hides the detail label, text box and panel, clears the
		/// outcome label and enables Section4 without requiring any text.
		/// </summary>
		private void radio_section1_no_errors_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radio_section1_no_errors.Checked) 
			{
				// Image index 1 is the one set by every no-error or ok choice in this file. Index
				// 0 is set by the choices that open a detail panel. Refresh repaints the control
				// at once so the new image shows immediately.
				Section1.Image = imageList1.Images[1];
				Section1.Refresh();
				label1.Visible = false;
				txt_section1.Visible = false;
				panel3.Visible = false;
				Section4.Enabled = true;
				b4 = true;
				btnNext_UpdateEnabled();
                lbl_section1.Text = "";
                lbl_section1.Visible = false;
			}
		}

		/// <summary>
		/// Choosing errors first clears section 1's inputs through section1_reset, then shows the
		/// label, text box and panel for the description.
		/// </summary>
		private void radio_section1_errors_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radio_section1_errors.Checked) 
			{
				section1_reset();
				Section1.Image = imageList1.Images[0];
				Section1.Refresh();
				label1.Visible = true;
				txt_section1.Visible = true;
				panel3.Visible = true;

				// Section4 stays enabled when a description exists. Otherwise it is disabled only
				// while b3 is false; once b3 is true, an empty description leaves Section4 as it
				// is.
				if (txt_section1.Text.Trim() != "")
				{
					Section4.Enabled = true;
					b4 = true;
					btnNext_UpdateEnabled();
				}

				else if (!b3)
				{
					Section4.Enabled = false;
					btnNext_UpdateEnabled();
				}
			}
		}

		/// <summary>
		/// This handler runs both when the crucial-error radio is checked and when it is unchecked.
		/// The else branch therefore sets the label for the other choice: crucial leads to an
		/// adverse opinion, otherwise a qualified one.
		/// </summary>
		private void radio_section1_crucial_error_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radio_section1_crucial_error.Checked) 
			{
				lbl_section1.Text = "Leder till ett uttalande med avvikande mening.";
				lbl_section1.Visible = true;
			}

			else 
			{
				lbl_section1.Text = "Leder till ett uttalande med reservation.";
				lbl_section1.Visible = true;
			}
		}


		/// <summary>
		/// Re-evaluates section 1 on every edit. A non-blank description under the errors choice
		/// enables Section4 and sets b2. Otherwise Section4 is disabled only while b2 is still
		/// false. Because of Trim, whitespace-only text counts as empty.
		/// </summary>
		private void txt_section1_TextChanged(object sender, System.EventArgs e)
		{
			if (radio_section1_errors.Checked && txt_section1.Text.Trim() != "")
			{
				Section4.Enabled = true;
				b2 = true;
				btnNext_UpdateEnabled();
			}
			
			else if (!b2)
			{
				Section4.Enabled = false;
				btnNext_UpdateEnabled();
			}
		}

		/// <summary>
		/// Clears both section 1 text boxes and leaves the crucial-error radio checked, which also
		/// rewrites lbl_section1.
		/// </summary>
		private void section1_reset()
		{
			txt_section1_amount.Text = "";
			txt_section1.Text = "";
			// Setting Checked to false before true makes CheckedChanged fire even when the radio
			// was already checked, because assigning true to a checked radio raises no event. This
			// guarantees lbl_section1 is rebuilt.
			radio_section1_crucial_error.Checked = false;
			radio_section1_crucial_error.Checked = true;
		}

		/// <summary>
		/// A clean section 2 hides panel2 and the no-evidence note, enables Section1 and sets b3.
		/// </summary>
		private void radio_section2_no_errors_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radio_section2_no_errors.Checked) 
			{
				Section2.Image = imageList1.Images[1];
				Section2.Refresh();
				panel2.Visible = false;
				lbl_section2_no_evidence.Visible = false;
				Section1.Enabled = true;
				b3 = true;
				btnNext_UpdateEnabled();
			}
		}

		/// <summary>
		/// The errors choice and the no-evidence choice below share one flow. They differ only in
		/// the checkbox captions and in whether lbl_section2_no_evidence is shown.
		/// </summary>
		private void radio_section2_errors_CheckedChanged(object sender, System.EventArgs e)
		{

			if (radio_section2_errors.Checked) 
			{
				// section2_reset runs first because it hides lbl_section2_no_evidence and resets
				// the radios and checkboxes. The visibility assigned after it is the one that
				// remains.
				section2_reset();
				chk_section_2_RR.Text = "Avstyrk RR";
				chk_section_2_BR.Text = "Avstyrk BR";
				Section2.Image = imageList1.Images[0];
				Section2.Refresh();
				panel2.Visible = true;
				lbl_section2_no_evidence.Visible = false;

				// Section1 is enabled only when there is non-blank text and one of the two
				// severity radios is checked. Otherwise it is disabled, but only while b3 is
				// false.
				if(txt_section2.Text.Trim() != "" && ( radio_section2_no_crucial_error.Checked || radio_section2_crucial_error.Checked))
				{
					Section1.Enabled = true;
					b3 = true;
					btnNext_UpdateEnabled();
				}

				else if (!b3)
				{
					Section1.Enabled = false;
					btnNext_UpdateEnabled();
				}
			}
		}

		private void radio_section2_no_evidence_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radio_section2_no_evidence.Checked) 
			{
				// The reset has to come before lbl_section2_no_evidence is made visible, since
				// section2_reset hides that label.
				section2_reset();
				chk_section_2_RR.Text = "Varken till- eller avstyrk RR";
				chk_section_2_BR.Text = "Varken till- eller avstyrk BR";
				Section2.Image = imageList1.Images[0];
				Section2.Refresh();
				panel2.Visible = true;
				lbl_section2_no_evidence.Visible = true;

				if(txt_section2.Text.Trim() != "" && ( radio_section2_no_crucial_error.Checked || radio_section2_crucial_error.Checked))
				{
					Section1.Enabled = true;
					b3 = true;
					btnNext_UpdateEnabled();
				}

				else if (!b3)
				{
					Section1.Enabled = false;
					btnNext_UpdateEnabled();
				}
			}
		}

		/// <summary>
		/// Uses the same false-then-true step as section1_reset, so the severity radio raises its
		/// change event. Both checkboxes start checked.
		/// </summary>
		private void section2_reset()
		{
			radio_section2_crucial_error.Checked = false;
			radio_section2_crucial_error.Checked = true;
			chk_section_2_RR.Checked = true;
			chk_section_2_BR.Checked = true;
            lbl_section2_no_evidence.Visible = false;
		}

		/// <summary>
		/// Recomputes section 2 from all of its controls rather than from the sender, so the result
		/// is the same whichever control raised the event. The first block sets Section1 enabling.
		/// The two blocks after it choose one of four outcome texts, from severity combined with
		/// errors versus no evidence.
		/// </summary>
		private void section2_Changed(object sender, System.EventArgs e)
		{
			if ((radio_section2_errors.Checked || radio_section2_no_evidence.Checked) && txt_section2.Text.Trim() != "" && ( radio_section2_no_crucial_error.Checked || radio_section2_crucial_error.Checked))
			{
				Section1.Enabled = true;
				b3 = true;
				btnNext_UpdateEnabled();
			}

			else if (!b3)
			{
				Section1.Enabled = false;
				btnNext_UpdateEnabled();
			}
		
			// Not crucial: the RR and BR checkboxes stay visible so the user can pick which
			// statements are affected. The label shows a qualified opinion together with either
			// rejection or neither approval nor rejection.
			if (radio_section2_no_crucial_error.Checked) 
			{
				lbl_section2.Visible = true;
				chk_section_2_RR.Visible = true;
				chk_section_2_BR.Visible = true;

				if (radio_section2_no_evidence.Checked) 
				{
					lbl_section2.Text = "Leder till ett uttalande med reservation samt ett varken till- eller avstyrkande av RR och BR";
				}

				else 
				{
					lbl_section2.Text = "Leder till ett uttalande med reservation samt ett avstyrkande av RR och/eller BR";
				}
			}

			// Crucial: the checkboxes are hidden and the label covers both RR and BR. Errors lead
			// to an adverse opinion, while no evidence means the auditor refrains from giving an
			// opinion.
			if (radio_section2_crucial_error.Checked) 
			{
				lbl_section2.Visible = true;
				chk_section_2_RR.Visible = false;
				chk_section_2_BR.Visible = false;

				if (radio_section2_no_evidence.Checked) 
				{
					lbl_section2.Text = "Leder till att revisorn avstår från att uttala sig samt varken till- eller avstyrker RR och BR";
				}

				else 
				{
					lbl_section2.Text = "Leder till ett uttalande med avvikande mening samt ett avstyrkande av RR och BR";
				}
			}
		}

		/// <summary>
		/// The section 3 handlers have empty bodies, so section 3 choices change no state in this
		/// file.
		/// </summary>
		private void radio_section3_no_errors_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void radio_section3_errors_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void section3_Changed(object sender, System.EventArgs e)
		{

		}


		/// <summary>
		/// Choosing no need for extra information hides panel4 and enables Section5 with no text
		/// required.
		/// </summary>
		private void radio_section4_no_need_for_information_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radio_section4_no_need_for_information.Checked) 
			{
				Section4.Image = imageList1.Images[1];
				Section4.Refresh();
				panel4.Visible = false;
				Section5.Enabled = true;
				btnNext_UpdateEnabled();
			}
		}

		/// <summary>
		/// Section5 is enabled either way; only the image differs. Index 1 is used when the special
		/// or general information box has non-blank text, index 0 otherwise.
		/// txt_section4_fortsatt_drift is not part of this test.
		/// </summary>
		private void radio_section4_need_for_information_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radio_section4_need_for_information.Checked) 
			{
				if (txt_section4_special_information.Text.Trim() != "" || txt_section4_general_information.Text.Trim() != "") 
				{
					Section4.Image = imageList1.Images[1];
					Section5.Enabled = true;
					btnNext_UpdateEnabled();
				}

				else 
				{
					Section4.Image = imageList1.Images[0];
					Section5.Enabled = true;
					btnNext_UpdateEnabled();
				}

				Section4.Refresh();
				panel4.Visible = true;
			}
		}

		/// <summary>
		/// All three section 4 text boxes route their edits to section4_Changed.
		/// </summary>
		private void txt_section4_special_information_TextChanged(object sender, System.EventArgs e)
		{
			section4_Changed();
		}

		private void txt_section4_general_information_TextChanged(object sender, System.EventArgs e)
		{
			section4_Changed();
		}

		private void txt_section4_fortsatt_drift_TextChanged(object sender, System.EventArgs e)
		{
			section4_Changed();
		}

		/// <summary>
		/// Whichever branch runs, it repaints Section4, enables Section5 and recomputes the Next
		/// button, so editing a section 4 box never disables a later section. The image is not
		/// changed here and keeps whatever the radio handlers last set.
		/// </summary>
		private void section4_Changed()
		{
			if(txt_section4_special_information.Text.Trim() != "" || txt_section4_general_information.Text.Trim() != "")
			{
				Section4.Refresh();
				Section5.Enabled = true;
				btnNext_UpdateEnabled();
			}

			else if (txt_section4_fortsatt_drift.Text != FortsDriftDefaultText)
			{
				Section4.Refresh();
				Section5.Enabled = true;
				btnNext_UpdateEnabled();
			}

			else
			{
				Section4.Refresh();
				Section5.Enabled = true;
				btnNext_UpdateEnabled();
			}
		}

		/// <summary>
		/// An approved proposal hides panel5, enables Section6 and sets b6 without requiring any
		/// text.
		/// </summary>
		private void radio_section5_resultatdisposition_ok_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radio_section5_resultatdisposition_ok.Checked) 
			{
				Section5.Image = imageList1.Images[1];
				Section5.Refresh();
				panel5.Visible = false;
				Section6.Enabled = true;
				b6 = true;
				btnNext_UpdateEnabled();
			}
		}

		/// <summary>
		/// The neither choice and the not-ok choice both show panel5. Section6 stays enabled only
		/// with non-blank text in txt_section5. With an empty box, Section6 is disabled only while
		/// b6 is false.
		/// </summary>
		private void radio_section5_resultatdisposition_neither_ok_or_not_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radio_section5_resultatdisposition_neither_ok_or_not.Checked) 
			{
				Section5.Image = imageList1.Images[0];
				Section5.Refresh();
				panel5.Visible = true;

				if (txt_section5.Text.Trim() != "")
				{
					Section6.Enabled = true;
					b6 = true;
					btnNext_UpdateEnabled();
				}

				else if (!b6)
				{
					Section6.Enabled = false;
					btnNext_UpdateEnabled();
				}
			}
		}

		/// <summary>
		/// Applies the same rule as the neither choice; only the radio being tested differs.
		/// </summary>
		private void radio_section5_resultatdisposition_not_ok_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radio_section5_resultatdisposition_not_ok.Checked) 
			{
				Section5.Image = imageList1.Images[0];
				Section5.Refresh();
				panel5.Visible = true;

				if (txt_section5.Text.Trim() != "")
				{
					Section6.Enabled = true;
					b6 = true;
					btnNext_UpdateEnabled();
				}

				else if (!b6)
				{
					Section6.Enabled = false;
					btnNext_UpdateEnabled();
				}
			}	
		}
	}
}
