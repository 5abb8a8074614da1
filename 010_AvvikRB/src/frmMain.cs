using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;

using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.XPath;
using System.Drawing.Imaging;
using System.IO;  // used for reading e.g. .ico-files
using System.Text;

using System.Configuration.Assemblies;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Linq;

using BaseAppStorageUnit;




namespace AvvikRB
{
    public partial class frmMain : System.Windows.Forms.UserControl
    {
        private string del1_prolog = "";
        private string del1_grund_rubrik = "";
        private string del1_uttalanden_rubrik = "";
        private string del1_ovriga_upplysningar_rubrik = "";
        private string del1_fortsatt_drift_rubrik = "";
        private string del1_sarskilda_upplysningar_rubrik = "";
        private string del1_grund_text = "";
        private string del1_uttalanden_text = "";
        private string del1_uttalanden_text_rattvisande_bild = "";
        private string del1_uttalanden_text_faststallande = "";
        private string del1_ovriga_upplysningar_text = "";
        private string del1_fortsatt_drift_text = "";
        private string del1_sarskilda_upplysningar_text = "";
        private string del2_prolog = "";
        private string del2_grund_rubrik = "";
        private string del2_uttalanden_rubrik = "";
        private string del2_anmarkning_rubrik = "";
        private string del2_grund_text = "";
        private string del2_uttalanden_text = "";
        private string del2_uttalanden_text_resultatdisposition = "";
        private string del2_uttalanden_text_ansvarsfrihet = "";
        private string del2_anmarkning_text = "";

        private string FortsDriftDefaultText = "Jag (Vi) vill fästa uppmärksamhet på förvaltningsberättelsen (och not x) i årsredovisningen, av vilka framgår att bolaget redovisar en förlust på ZZZ för det år som slutade den DD månad ÅÅÅÅ och att bolagets kortfristiga skulder per detta datum översteg dess totala tillgångar med YYY. Dessa förhållanden tyder, tillsammans med de andra omständigheter som nämns i not X, på att det finns väsentliga osäkerhetsfaktorer som kan leda till betydande tvivel om företagets förmåga att fortsätta verksamheten. Jag (Vi) har inte modifierat mina (våra) uttalanden på grund av detta.";

        private bool b2;
        private bool b3;
        private bool b4;
        private bool b6;

        private bool bResultIsLocked = true;

        private System.Collections.ArrayList StatusListSection1;
        private System.Collections.ArrayList StatusListSection2;
        private System.Collections.ArrayList StatusListSection3;
        private System.Collections.ArrayList StatusListSection4;
        private System.Collections.ArrayList StatusListSection5;
        private System.Collections.ArrayList StatusListSection6;
        private System.Collections.ArrayList StatusListSection7;

        private int prevSection;

        private bool bAvstyrkResDisp;
        private bool bVarkenTillAvstyrkResDisp;


        System.Xml.XmlNodeList Headers;
        System.Xml.XmlNodeList Texts;

        public string OrgNo = "";
        public string CompName;

        private System.DateTime YearStartDate;
        private System.DateTime YearEndDate;

        private string CompNameOrGroup = "";
        private string DenDe = "";

        public bool MultipleAuditors = true;
        public bool Profit;

        public bool MultipleBoardmembers;

        public bool Koncern;
        public bool VD;
        public bool CashFlow;
        public string cf = "";

        public bool BRalsoControlBR;

        public bool AnotherAccountant;
        public bool NoAuditLastYear;
        public string DatePreviousAuditReport = "";

        public bool Utdelning;
        public bool UtdelningMedStadganden;

        public string txtDispositioner = "";

        private string strBRalsoControlBR = "";

        private string strMbKc = "";
        private string strMbKc1 = "";
        private string strMbKc2 = "";
        private string strMbKc3 = "";

        private string strDess_Dessas = "dess";
        private string strJag_Vi = "jag";
        private string strMin_Var = "min";
        private string strMitt_Vårt = "mitt";
        private string strVersalMitt_Vårt = "Mitt";
        private string strMina_Våra = "mina";
        private string strMig_Oss = "mig";
        private string strVersalJag_Vi = "Jag";
        private string strVinst_Forlust = "behandlar förlusten";
        private string strLedamot_Ledamoter = "ledamot";
        private string strLedamot_Ledamoter2 = "styrelseledamoten";
        private string strVD = "";
        private string strVD2 = "";

        public string startdt = "";
        public string stopdt = "";

        public string cqFileMaskName = "{27DAB73D-0CDA-4949-B8DB-7C0C4C822C99}";

        public string TempDirectory = "";

        private bool FleraLydelser_del_1;
        private bool MessageAlreadyShown_del_1;
        private bool FleraLydelser_del_2;
        private bool MessageAlreadyShown_del_2;

        private System.Diagnostics.Process pr;
        private string strFaststallande = "";
        private bool IsDirty;
        private bool btnCloseCalled;
        private System.Text.StringBuilder sb;

        // This string is to handle settings that the user has input him-/herself.
        public string settings = "";


        private string[] ExampleStrings = { "", 
                                              "", 
                                              "Förbjudet lån", 
                                              "Sen årsredovisning", 
                                              "Kontrollbalansräkning inte upprättad", 
                                              "Kontrollbalansräkning inte upprättad – upplysning saknas i ÅR", 
                                              "Kontrollbalansräkning har inte upprättats, kapitalet är återställt", 
                                              "Första kontrollstämma har inte hållits", 
                                              "Andra kontrollstämma har inte hållits", 
                                              "Andra kontrollstämma har beslutat om fortsatt drift", 
                                              "Förvaltningsberättelsen innehåller inte uppgift om kontrollbalansräkning", 
                                              "Antagande om fortsatt drift" };

        private int iStartYearMinus1 = 0;
        private int iEndYearMinus1 = 0;

        string str_this_financial_year = "";
        string str_previous_financial_year;

        string startdate = "";
        string enddate = "";
        string year = "";
        string month = "";
        string day = "";
        string year2 = "";
        string month2 = "";
        string day2 = "";
        bool CalendarYear = false;
        string FinYear = "";

        private bool Inget_Uttalande_Del_1;
        private bool Inget_Uttalande_Del_2;
        private bool Inget_Uttalande_Del_2_Dispositioner;
        private bool Inget_Uttalande_Del_2_Ansvarsfrihet;
        private string strInledning_Del_1 = "";
        private string strInledning_Del_2 = "";
        private string strRevisors_Ansvar_Del_1 = "";
        private string strRevisors_Ansvar_Del_2 = "";
        private string startDateFromApp = "";
        private string endDateFromApp = "";
        private string strFaststallandeUtanDarfor = "";
        private bool msgBoxShown;
        private frmMain.CloseHostFormEventHandler closeHostFormHandler;

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnNext;

        public VIBlend.WinForms.Controls.vNavPane vNavPane1;
        private VIBlend.WinForms.Controls.vNavPaneItem Section1;
        private VIBlend.WinForms.Controls.vNavPaneItem Section2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.RadioButton radio_section1_errors;
        private System.Windows.Forms.RadioButton radio_section1_no_errors;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txt_section1;
        private System.Windows.Forms.RadioButton radio_section2_errors;
        private System.Windows.Forms.RadioButton radio_section2_no_errors;
        private VIBlend.WinForms.Controls.vNavPaneItem Section4;
        private VIBlend.WinForms.Controls.vNavPaneItem Section5;
        private VIBlend.WinForms.Controls.vNavPaneItem Section6;
        private VIBlend.WinForms.Controls.vNavPaneItem Section7;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radio_section2_crucial_error;
        private System.Windows.Forms.RadioButton radio_section2_no_crucial_error;
        private System.Windows.Forms.TextBox txt_section2_amount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox txt_section2;
        private System.Windows.Forms.RadioButton radio_section4_need_for_information;
        private System.Windows.Forms.RadioButton radio_section4_no_need_for_information;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox txt_section4_special_information;
        private VIBlend.WinForms.Controls.vNavPaneItem Section0;
        private System.Windows.Forms.RadioButton radioButton15;
        private System.Windows.Forms.RadioButton radio_section5_resultatdisposition_ok;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox txt_section5;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton radio_1_3;
        private System.Windows.Forms.RadioButton radio_1_2;
        private System.Windows.Forms.RadioButton radio_1_1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.RadioButton radio_4_3;
        private System.Windows.Forms.RadioButton radio_4_2;
        private System.Windows.Forms.RadioButton radio_4_1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.RadioButton radio_3_3;
        private System.Windows.Forms.RadioButton radio_3_2;
        private System.Windows.Forms.RadioButton radio_3_1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.RadioButton radio_2_3;
        private System.Windows.Forms.RadioButton radio_2_2;
        private System.Windows.Forms.RadioButton radio_2_1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radio_section6_ansvarsfrihet_not_ok;
        private System.Windows.Forms.RadioButton radio_section6_ansvarsfrihet_ok;
        private System.Windows.Forms.RadioButton radio_section7_remarks;
        private System.Windows.Forms.RadioButton radio_section7_no_remarks;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.ComboBox combo_section7_remarks;
        private System.Windows.Forms.Label label21;
        public System.Windows.Forms.TextBox txt_section7;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.RadioButton radioButton17;
        private System.Windows.Forms.RadioButton radio_section5_resultatdisposition_not_ok;
        private System.Windows.Forms.RadioButton radio_section5_resultatdisposition_neither_ok_or_not;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnHelp;
        private VIBlend.WinForms.Controls.vNavPaneItem Section8;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tab_resultat_del1;
        private System.Windows.Forms.TabPage tab_resultat_del2;
        private System.Windows.Forms.TextBox result_1SarskildUppT;
        private System.Windows.Forms.TextBox result_1SarskildUppR;
        private System.Windows.Forms.TextBox result_1UttT;
        private System.Windows.Forms.TextBox result_1UttR;
        private System.Windows.Forms.TextBox result_1GrundT;
        private System.Windows.Forms.TextBox result_1GrundR;
        private System.Windows.Forms.TextBox result_2AnmT;
        private System.Windows.Forms.TextBox result_2AnmR;
        private System.Windows.Forms.TextBox result_2UttT;
        private System.Windows.Forms.TextBox result_2UttR;
        private System.Windows.Forms.TextBox result_2GrundT;
        private System.Windows.Forms.TextBox result_2GrundR;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txt_section4_general_information;
        private System.Windows.Forms.TextBox result_1OvrigUppT;
        private System.Windows.Forms.TextBox result_1OvrigUppR;
        private System.Windows.Forms.GroupBox groupResult;
        private System.Windows.Forms.CheckBox chk_edit_result;
        private System.Windows.Forms.TextBox txtOrgNo;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.TextBox txtYearEndDate;
        private System.Windows.Forms.TextBox txtYearStartDate;
        private System.Windows.Forms.GroupBox groupBox1;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbo_section0;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.TextBox txtExampleDescription;
        private System.Windows.Forms.Label lbl_section1;
        private System.Windows.Forms.Label lbl_section2;
        private System.Windows.Forms.Button btnFARExempel;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.CheckBox chk_section_2_BR;
        private System.Windows.Forms.CheckBox chk_section_2_RR;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.CheckBox chkMultipleRemarks;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txt_section4_fortsatt_drift;
        private System.Windows.Forms.TextBox result_1FortsattDriftR;
        private System.Windows.Forms.TextBox result_1FortsattDriftT;
        private System.Windows.Forms.RadioButton radio_section6_ansvarsfrihet_neither_ok_or_not;
        private System.Windows.Forms.RichTextBox Section6_MsgBox;
        private System.Windows.Forms.RichTextBox Section6_MsgBox2;
        private System.Windows.Forms.RichTextBox Section5_MsgBox;
        private System.Windows.Forms.RadioButton radio_section2_no_evidence;
        private System.Windows.Forms.Label lbl_section2_no_evidence;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txt_section1_amount;
        private System.Windows.Forms.RadioButton radio_section1_crucial_error;
        private System.Windows.Forms.RadioButton radio_section1_no_crucial_error;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;



        public frmMain()
        {
            InitializeComponent();

            Section0.Image = imageList1.Images[2];
            Section8.Image = imageList1.Images[3];

            Section1.Enabled = false;
            Section4.Enabled = false;
            Section5.Enabled = false;
            Section6.Enabled = false;
            Section7.Enabled = false;

            StatusListSection1 = new System.Collections.ArrayList();
            StatusListSection2 = new System.Collections.ArrayList();
            StatusListSection3 = new System.Collections.ArrayList();
            StatusListSection4 = new System.Collections.ArrayList();
            StatusListSection5 = new System.Collections.ArrayList();
            StatusListSection6 = new System.Collections.ArrayList();
            StatusListSection7 = new System.Collections.ArrayList();

            OrgNo = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetCompanySSNQu();
            txtOrgNo.Text = OrgNo;
            
            CompName = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetCompanyNameQu();

            startdt = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetFYStartQu();
            stopdt = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetFYEndQu();

            MultipleAuditors = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetMultipleAuditorsQu();

            Profit = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetProfitQu();

            AnotherAccountant = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetAnotherAccountantQu();

            NoAuditLastYear = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetNoAuditLastYearQu();

            CashFlow = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetCashflowQu();

            BRalsoControlBR = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetBalSheetAlsoControlBalSheetQu();

            MultipleBoardmembers = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetMultipleBorderMembersQu();


            UtdelningMedStadganden = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetRegulationsQu();
            settings = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetUserInputQu();

            Utdelning = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetDividendQu();

            DatePreviousAuditReport = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetDatePreviousAuditReportQu();

            Koncern = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetGroupQu();

            VD = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetVdQu();

            if (startdt.Length > 5)
            {
                year = "20" + startdt.Substring(0, 2);
                month = startdt.Substring(2, 2);
                day = startdt.Substring(4, 2);

            }

            startDateFromApp = year + "-" + month + "-" + day;


            if (stopdt.Length > 5)
            {
                year = "20" + stopdt.Substring(0, 2);
                month = stopdt.Substring(2, 2);
                day = stopdt.Substring(4, 2);

            }
            
            endDateFromApp = year + "-" + month + "-" + day;

            txtYearStartDate.Text = startDateFromApp;
            txtYearEndDate.Text = endDateFromApp;


            try
            {
            }
            catch (Exception e) { }

            TempDirectory = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetDocumentPathQu();

            txtOrgNo.Enabled = false;
            txtCompanyName.Enabled = false;
            txtYearStartDate.Enabled = false;
            txtYearEndDate.Enabled = false;

            LoadRemarksAndExamples();

            this.cbo_section0.SelectedIndex = 0;

            sb = new StringBuilder();

            LoadSettings();

            //Now that we've read the settings from file, we 
            //can update the form.
            UpdateData();
            
            strFaststallande = Environment.NewLine + strVersalJag_Vi +
                              " tillstyrker därför att bolagsstämman fastställer resultaträkningen och balansräkningen" +
                              strMbKc3 +
                              ".";

            startdate = txtYearStartDate.Text;
            enddate = txtYearEndDate.Text;
            iStartYearMinus1 = 0;
            iEndYearMinus1 = 0;
            if (startdate != "")
            {
                try
                {
                    year = startdate.Substring(0, 4);
                    month = startdate.Substring(5, 2);
                    day = startdate.Substring(8, 2);
                    year2 = enddate.Substring(0, 4);
                    month2 = enddate.Substring(5, 2);
                    day2 = enddate.Substring(8, 2);

                    iStartYearMinus1 = int.Parse(year) - 1;
                    iEndYearMinus1 = int.Parse(year2) - 1;

                    
                }
                catch (Exception f) { }
            }

            AuditStorageUnit.TAuditStorageUnit auStUnit;
            auStUnit = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetAuditStorageUnitQu();

            if (year == year2 && month == "01" && day == "01" && month2 == "12" && day2 == "31") // Calendar year
            {
                str_this_financial_year = year;
                str_previous_financial_year = iEndYearMinus1.ToString();
                CalendarYear = true;
            }
            else
            {

                str_this_financial_year = CompDataUnit.TCompData.GetWholeFinancialYear(auStUnit, 1);
                str_previous_financial_year = CompDataUnit.TCompData.GetWholeFinancialYear(auStUnit, 2);

            }

            if (CalendarYear == true)
                FinYear =  "år " + year;
            else
                FinYear =  "räkenskapsåret " + str_this_financial_year;

        }


        private void UpdateData()
        {
            AuditStorageUnit.TAuditStorageUnit auStUnit;
            auStUnit = QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler.GetAuditStorageUnitQu();

            if (year == year2 && month == "01" && day == "01" && month2 == "12" && day2 == "31") // Calendar year
            {
                str_this_financial_year = year;
                str_previous_financial_year = iEndYearMinus1.ToString();
                CalendarYear = true;
            }
            else
            {

                str_this_financial_year = CompDataUnit.TCompData.GetWholeFinancialYear(auStUnit, 1);
                str_previous_financial_year = CompDataUnit.TCompData.GetWholeFinancialYear(auStUnit, 2);

            }

            if (CalendarYear == true)
                FinYear = "år " + year;
            else
                FinYear = "räkenskapsåret " + str_this_financial_year;

            txtCompanyName.Text = CompName;


            if (Koncern)
            {
                strMbKc = " och koncernredovisningens";
                strMbKc1 = " och koncernredovisningen";
                strMbKc2 = "moderbolagets och koncernens";
                strMbKc3 = " för moderbolaget och koncernen";
                strDess_Dessas = "dessas";
                DenDe = " de";
                CompNameOrGroup = strMbKc2;
            }
            else
            {
                strMbKc = "";
                strMbKc1 = "";
                strMbKc2 = "";
                strMbKc3 = "";
                strDess_Dessas = "dess";
                DenDe = " den";
                CompNameOrGroup = txtCompanyName.Text + "s";
            }


            if (CashFlow)
                cf = " och kassaflöde";
            else
                cf = "";

            if (BRalsoControlBR) 
                strBRalsoControlBR = ", vars balansräkning också utgör kontrollbalansräkning,";
            else
                strBRalsoControlBR = "";            

            if (!MultipleAuditors ) 
            {
                strJag_Vi = "vi";
                strMin_Var = "vår";
                strMig_Oss = "oss";
                strVersalJag_Vi = "Vi";
                strVersalMitt_Vårt = "Vårt";
                strMitt_Vårt = "vårt";
                strMina_Våra = "våra";
            }
            else
            {
                strJag_Vi = "jag";
                strMin_Var = "min";
                strMig_Oss = "mig";
                strVersalJag_Vi = "Jag";
                strVersalMitt_Vårt = "Mitt";
                strMitt_Vårt = "mitt";
                strMina_Våra = "mina";
            }

            if (Profit)
                strVinst_Forlust = "disponerar vinsten";
            else
                strVinst_Forlust = "behandlar förlusten";

            if (!MultipleBoardmembers)
            {
                strLedamot_Ledamoter = "ledamöter";
                strLedamot_Ledamoter2 = "någon styrelseledamot";
            }
            else
            {
                strLedamot_Ledamoter = "ledamot";
                strLedamot_Ledamoter2 = "styrelseledamoten";
            }

            if (VD)
            {
                strVD = " och verkställande direktören";
                strVD2 = " och verkställande direktörens";
            }
            else
            {
                strVD = "";
                strVD2 = "";
            }

            if (AnotherAccountant || NoAuditLastYear)
                NoAuditOrOtherAuditorLastYear();

            IsDirty = true;
        }

        private void NoAuditOrOtherAuditorLastYear()
        {
            string s1 = "Revisionen av årsredovisningen" + strMbKc1 + " för föregående räkenskapsår, " + str_previous_financial_year + ", har utförts av en annan revisor som lämnat en revisionsberättelse daterad " + DatePreviousAuditReport + " med omodifierade uttalanden i Rapport om årsredovisningen" + strMbKc1 + ".";

            string s2 = "Årsredovisningen" + strMbKc1 + " för föregående räkenskapsår, " + str_previous_financial_year + ", har inte varit föremål för revision och någon revision av jämförelsetalen i årsredovisningen" + strMbKc1 + " för innevarande räkenskapsår har därmed inte utförts.";

            if (AnotherAccountant)
            {
                if (!txt_section4_general_information.Text.Contains("lämnat en revisionsberättelse daterad"))
                {
                    txt_section4_general_information.Text = s1;

                }
                // Do not edit this section !
            }
            else if (NoAuditLastYear)
            {
                if (!txt_section4_general_information.Text.Contains("har inte varit föremål för revision"))
                {
                    txt_section4_general_information.Text = s2;
                }
            }

            this.Section4.Enabled = true;
            radio_section4_need_for_information.Checked = true;
        }


        private void btnPrev_Click(object sender, System.EventArgs e)
        {
            for (int i = 7; i > 0; i--)
            {
                if (this.vNavPane1.Items[i].IsExpanded && Convert.ToBoolean(this.vNavPane1.Items[i - 1].Enabled))
                {
                    this.vNavPane1.SelectItem(i - 1);
                    btnNext_UpdateEnabled();
                    return;
                }
            }
        }


        private void btnNext_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < 7; i++)
            {
                if (this.vNavPane1.Items[i].IsExpanded)
                {

                    if (Convert.ToBoolean(this.vNavPane1.Items[i + 1].Enabled))
                    {
                        this.vNavPane1.SelectItem(i + 1);
                        btnNext_UpdateEnabled();
                        return;
                    }
                }
            }

        }

        private void btnNext_UpdateEnabled()
        {
            for (int i = 0; i < 7; i++)
            {
                if (this.vNavPane1.Items[i].IsExpanded)
                {
                    if (Convert.ToBoolean(this.vNavPane1.Items[i + 1].Enabled))
                    {
                        this.btnNext.Enabled = true;
                    }
                    else
                    {
                        this.btnNext.Enabled = false;
                    }
                    return;
                }

            }
        }

        private void Accordion_ChangeSection(object sender, VIBlend.WinForms.Controls.vNavItemEventArgs e)
        {
            switch (e.Item.Name)
            {
                case "Section0": if (bResultIsLocked) { SetSectionStatus(prevSection); } groupResult.Visible = false; prevSection = 0; break;
                case "Section1": if (bResultIsLocked) { SetSectionStatus(prevSection); } groupResult.Visible = false; prevSection = 2; break;
                case "Section2": if (bResultIsLocked) { SetSectionStatus(prevSection); } groupResult.Visible = false; prevSection = 1; break;
                case "Section3": if (bResultIsLocked) { SetSectionStatus(prevSection); } groupResult.Visible = false; prevSection = 3; break;
                case "Section4": if (bResultIsLocked) { SetSectionStatus(prevSection); } groupResult.Visible = false; prevSection = 4; break;
                case "Section5": if (bResultIsLocked) { SetSectionStatus(prevSection); } groupResult.Visible = false; prevSection = 5; break;
                case "Section6": if (bResultIsLocked) { SetSectionStatus(prevSection); } groupResult.Visible = false; prevSection = 6; break;
                case "Section7": if (bResultIsLocked) { SetSectionStatus(prevSection); } groupResult.Visible = false; prevSection = 7; break;
                case "Section8": 
                    groupResult.Visible = true;
                    this.vNavPane1.Refresh();
                    if (bResultIsLocked) { SetResult(); } prevSection = 8; break;
                default: break;
            }
        }

       
        #region Dates

        private void txtYearStartDate_Leave(object sender, System.EventArgs e)
        {
            YearStartDate = StringToDate(txtYearStartDate.Text);
            txtYearStartDate.Text = YearStartDate.ToShortDateString();
        }

        private void txtYearEndDate_Leave(object sender, System.EventArgs e)
        {
            YearEndDate = StringToDate(txtYearEndDate.Text);
            txtYearEndDate.Text = YearEndDate.ToShortDateString();
        }


        #endregion
    }
}
