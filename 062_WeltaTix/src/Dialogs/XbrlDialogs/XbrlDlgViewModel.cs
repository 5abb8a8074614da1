using BaseAppStorageUnit;
using BvBasicInformationUnit;
using BvExportXbrlUnit;
using BvXbrlLogUnit;
using CompDataUnit;
using JsonUnit;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using MvModelUnit;
using SSNNumberUnit;
using SSNNumberUnit.Units;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Borland.Vcl;
using WeltaTix.Commands;
using WeltaTix.ViewModel;
using static SSNNumberUnit.TValidationType;
using static BvExportXbrlUnit.TBvExportXbrl;
using AuditReportSveDocumentUnit;
using WeltaTix.Classes;
using WK.Analytics;

namespace WeltaTix.Dialogs.XbrlDialogs
{
#if false // SsnValidationStateEnum stands in SsnValidationStateEnum.cs, which is built
    /// <summary>
    /// Tracks the submitter ID check; Default is the state before any verify attempt and after each
    /// new attempt starts.
    /// </summary>
    public enum SsnValidationStateEnum
    {
        Default,
        Valid,
        Invalid
    }
#endif

    /// <summary>
    /// View model for the filing dialog. Submit is only allowed after a successful verify, a chosen
    /// signer and the accepted agreement, and the dialog deletes its temporary export file when it
    /// closes.
    /// </summary>
    public class XbrlDlgViewModel : ViewModelBase
    {
        #region property commands   
        public ICommand VerifyCommand { get; set; }
        public ICommand ReportXbrlCommand { get; set; }

        public ICommand SubmitCommand { get; set; }
        
        public ICommand HelpCommand { get; set; }

        public ICommand AddMailCommand { get; private set; }
        public ICommand DeleteMailCommand { get; private set; }
        #endregion

        #region private canpropertychanged variables

        private BaseAppStorageUnit.TBaseAppStorageUnit baseAppStorageUnit;
        private string submitterSsn;
        private string sessionId;
        private string agreementText;
        private string signatoryName;
        private ObservableCollection<SignerClass> signerlist = new ObservableCollection<SignerClass>();          
        private bool verifyIsOk;
        private bool signersListEnabled;
        private string companyIdNo;
        private TBvBasicInformation _bvBasicInformation;
        private TBvExportXbrl _bvExportXbrl;        
        private string exportFilename;
        private TXbrlErrors errors;        
        private TObjectList BasicSignerlist;
        private int selectedSignerIndex = -1;
        private string newFileName;

        #endregion
      
        #region public canpropertychanged variables

        public string CompanyName { get; set; }        
        public string SSN{ get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; } 
        public string Submitter { get; set; } 
        public string SubmitTime { get; set; }
        public string ReceiptHeaderFirstHalf { get; set; } 
        public string ReceiptHeaderSecondHalf { get; set; } 
        public string BodyText { get; set; }       
        public string DocCreatedNice { get; private set; }
        public string DocCreated { get; private set; }         
                
        #endregion              

        #region CanpropertyChanged variables
        
        private bool includeAuditReport;     
        private string fileCurrencyStr;
        private string xbrlDeliveredByStr;     
        private string notifyEmail;
        #endregion

        #region public variables

        /// <summary>
        /// Default and Invalid share the gray border; only a verified ID gets the other brush.
        /// </summary>
        public SolidColorBrush SsnBorderBrush
        {
            get
            {
                switch (SsnValidationState)
                {
                    case SsnValidationStateEnum.Default:
                        return SsnInvalidBorderBrush;
                    case SsnValidationStateEnum.Invalid:
                        return SsnInvalidBorderBrush;
                    case SsnValidationStateEnum.Valid:
                        return SsnValidBorderBrush;
                    default:
                        return SsnInvalidBorderBrush;
                }
            }
        }
        public string NotifyEmail
        {
            get { return notifyEmail; }
            set { notifyEmail = value; NotifyPropertyChanged("NotifyEmail"); }
        }
        public ObservableCollection<NotifyEmailListClass> NotifyEmailList
        {
            get{return notifyEmailList; }
            // The setter ignores the value and only raises change notification, so the same
            // collection instance is always kept.
            set { NotifyPropertyChanged("NotifyEmailList"); }
        }
        
        #endregion
        #region private proopertylist
        private ObservableCollection<NotifyEmailListClass> notifyEmailList=new ObservableCollection<NotifyEmailListClass>();
       
        
        #endregion
        #region SsnValidationState and SsnVerificationBrush
        SolidColorBrush SsnDefaultColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFF");
        SolidColorBrush SsnInvalidColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFF");
        SolidColorBrush SsnValidColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFEDF3EA");
        SolidColorBrush SsnInvalidBorderBrush = new SolidColorBrush(Colors.Gray);
        SolidColorBrush SsnValidBorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFF");

        SsnValidationStateEnum _validationState = SsnValidationStateEnum.Default;

        /// <summary>
        /// Raises change notification for both brushes too, since they are computed from this state
        /// and have no setters of their own.
        /// </summary>
        public SsnValidationStateEnum SsnValidationState
        {
            get { return _validationState; }
            set
            {
                _validationState = value;
                NotifyPropertyChanged("SsnBorderBrush");
                NotifyPropertyChanged("SsnVerificationBrush");
                NotifyPropertyChanged("SsnValidationState");
            }
        }

        public SolidColorBrush SsnVerificationBrush
        {
            get
            {
                switch (SsnValidationState)
                {
                    case SsnValidationStateEnum.Default:
                        return SsnDefaultColor;
                    case SsnValidationStateEnum.Invalid:
                        return SsnInvalidColor;
                    case SsnValidationStateEnum.Valid:
                        return SsnValidColor;
                    default:
                        return SsnDefaultColor;
                }
            }
        }
        #endregion

        /// <summary>
        /// Accepts word characters with single separators, e.g. "a.b@c-d.se"; it rejects spaces and
        /// repeated dots, so a trimmed address is required before matching.
        /// </summary>
        Regex emailRegex = new Regex(@"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$");

        /// <summary>
        /// Relies on the error set formatting as "0" when no error is present, the same test the
        /// preparing dialog uses.
        /// </summary>
        internal bool DoesErrorExists()
        {
            return errors.ToString() != "0";
        }

        /// <summary>
        /// XbrlDlgViewModel konstruktor
        /// </summary>
        /// <param name="baseAppStorageUnit"></param>
        /// <param name="bvBasicInformation"></param>
        /// <param name="bvExportXbrl"></param>
        public XbrlDlgViewModel(BaseAppStorageUnit.TBaseAppStorageUnit baseAppStorageUnit, TBvBasicInformation bvBasicInformation, TBvExportXbrl bvExportXbrl)
        {
             this.baseAppStorageUnit = baseAppStorageUnit;
            // The command predicates read plain fields such as verifyIsOk, so re-evaluating
            // CanExecute depends on the command infrastructure.
            VerifyCommand = new DelegateCommand(VerifyExecute, CanVerify);
            ReportXbrlCommand = new DelegateCommand(ReportXbrlExecute, CanShowXbrl);
            SubmitCommand = new DelegateCommand(SubmitExecute, CanSubmitExecute);
            HelpCommand = new DelegateCommand(HelpExecute, CanHelpExecute);
            AddMailCommand = new DelegateCommand(AddMailExecute);
            DeleteMailCommand = new DelegateCommand(DeleteMailExecute);
            _bvBasicInformation = bvBasicInformation;
            _bvExportXbrl = bvExportXbrl;
            CloseButtonCaption = "Avbryt";
            // Init must run after both units are assigned, because it exports the file and reads
            // the signer list through them.
            Init();
        }

        private void DeleteMailExecute()
        {
            // Walks backwards so RemoveAt does not shift the items that are still to be checked.
            for (int i = this.notifyEmailList.Count - 1; i >= 0; i--)
            {                
                if (notifyEmailList[i].NotifyemailChecked)
                {
                    this.notifyEmailList.RemoveAt(i);
                }
            }
            NotifyPropertyChanged(nameof(NotifyEmailList));
        }
        /// <summary>
        /// Kontrollerar om adressen är tillagd i listan eller fortfarande markerad efter "Ta bort"
        /// </summary>
        private Boolean CheckStatusOfNotifyAddressList()
        {
            Boolean isOk=true;
            // Blocks submit when text is still typed but not added, or when an address is ticked
            // but not deleted, so the list sent is what the user sees.
            if (NotifyEmail != null && NotifyEmail.Length > 0)
            {
                TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 0, "Har du glömt att lägga till en E-postadress i notifieringslistan?");
                isOk = false;
            }
            // Does not stop at the first ticked item, so the warning can appear once per ticked
            // address.
            for (int i = this.notifyEmailList.Count - 1; i >= 0; i--)
            {
                if( notifyEmailList[i].NotifyemailChecked)
                {
                    TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 0, "Du har markerat en E-postadress som du vill ta bort ur notifieringslistan, men inte fullföljt");
                    isOk = false;
                }
            }
            return isOk;
        }
        /// <summary>
        /// AddMailCommand implementering (som är bundet till knappen;"lägg till")    
        /// </summary>
        private void AddMailExecute()
        {
            if (notifyEmail != null && notifyEmail.Trim().Length > 0)
            {
                if (emailRegex.IsMatch(notifyEmail.Trim()))
                {
                    for (int i = 0; i < notifyEmailList.Count; i++)
                    {
                        if (notifyEmailList[i].NotifyEmailCaption == notifyEmail.Trim())
                        {
                            TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 0, "E-postadressen är redan tillagd i listan.");
                            return;
                        }
                    }
                    NotifyEmailListClass.AddToNotifyEmail(notifyEmail.Trim(), false, this.notifyEmailList);
                    // The field is cleared only after a successful add; invalid or duplicate text
                    // stays for correction.
                    NotifyEmail = "";
                }
                else
                    TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 0, "E-postaddressen är av felaktigt format eller innehåller otillåtna tecken.");
            }            
        }

        /// <summary>
        /// Bygger upp en sträng med inuti notifyemaillist i CSV-format
        /// </summary>
        public string GetNotifyEmaillist()
        {
            if (notifyEmailList != null && notifyEmailList.Count > 0)
            {
                StringBuilder emailsteder = new StringBuilder();
                for (int i = 0; i < notifyEmailList.Count; i++)
                {
                    // A comma goes before each entry and the first one is removed afterwards, e.g.
                    // [a, b] gives ",a,b" and then "a,b". An empty list gives "".
                    emailsteder.Append(",");
                    emailsteder.Append(notifyEmailList[i].NotifyEmailCaption);
                }
                emailsteder.Remove(0, 1);
                return emailsteder.ToString();               
            }
            return "";
        }
                
        /// <summary>
        /// Testa cancommand (är bundet till hjälpknappen)
        /// </summary>
        /// <returns></returns>
        private bool CanHelpExecute()
        {
            return true;
        }
        /// <summary>
        /// Öppnar hjälpsidan (är bundet till hjälpknappen)
        /// </summary>
        private void HelpExecute()
        {
            System.Diagnostics.Process.Start("https://support.example/support-enkelsida-manual/revision/revision-digital-inlamning-av-revisionsberattelsen/");
        }

        /// <summary>
        /// Initierar ViewModel
        /// </summary>
        private void Init()
        {
            // Without an export unit or registry connection, nothing is initialised, and
            // exportFilename stays null, which keeps the view-report command disabled.
            if ((_bvExportXbrl != null) && (TBvExportXbrl.GetBVCommunication() != null))
            {
                Testenvironment_Visible = TBvExportXbrl.GetBVCommunication().BVConnectionState == BVCommunicationUnit.TBvConnectionUrl.Test;
                companyIdNo = TCompData.GetCompanyIdNo(baseAppStorageUnit);
                // The export goes to a fresh temp .xhtml file; on upload it is copied to the
                // company folder, and it is deleted when the dialog closes.
                exportFilename = CyveviaSystemUtils.TFileUtils.GetTempFileNameWithExtension(".xhtml");
                CreateFile(GetSelectedCurrency());
                BasicSignerlist = _bvBasicInformation.GetSignerList();
                UpdateSignersList();                
            }
        }

        /// <summary>
        /// SubmitCommand implementering (som är bundet till knappen;"Klarmarkera")    
        /// </summary>       
        private void SubmitExecute()
        {                                       
            if (!CheckStatusOfNotifyAddressList())
                return;
            string currentCurrency = GetSelectedCurrency();
            //börja med att skapa fil om valuta har ändrats.
            if (currentCurrency != fileCurrencyStr)
                CreateFile(GetSelectedCurrency());
            
            //göra uppladdning.
            IJsonObject bolagsverketResponse;
            if (DoUpload(out bolagsverketResponse))                        
                CloseAndReturnValue(true); //Stängs dialogen   
        }

        private object returnedOnClose = null;

        public object ReturnedOnClose
        {
            get
            {
                return returnedOnClose;
            }
            set
            {
                returnedOnClose = value;
            }
        }

        public void CloseAndReturnValue(object returnValue)
        {
            returnedOnClose = returnValue;

            // The temp file is deleted only when a close handler is attached, so without a
            // listener it is left behind.
            if (CloseRequest != null)
            {
                System.IO.File.Delete(exportFilename);
                CloseRequest(this, new EventArgs());
            }                

        }

       

        public event EventHandler CloseRequest;

        
        /// <summary>
        /// Bifogar ett påskrivet verifikat och laddar upp till bolagsverket
        /// </summary>
        /// <param name="bolagsverketResponse">Svar från Bolagsverketsservern</param>
        /// <returns></returns>
        private bool DoUpload(out IJsonObject bolagsverketResponse)
        {
            // The flag is always true here and is passed straight to the upload call.
            Boolean testenvironment = true;
            Log.Msg("65D67AF9-BC69-45E7-B521-75FB0CB9E94D", TLogLevel.Debug, TLogType.Trace, "DoUpload START");
            string emails = GetNotifyEmaillist();
            // The signer ID is shown with a dash after eight digits, and the dash is removed here.
            // The submitter ID already has its century prefix from verify.
            bolagsverketResponse = GetBVCommunication().Upload(companyIdNo, SubmitterSsn, SignatorySsn.Replace("-", ""),
                SignatoryEmail, exportFilename, sessionId, testenvironment, emails);
            if (bolagsverketResponse != null)
            {
                AnalyticsService.SendSingleEvent("Digital export BV");
                // Order matters: the copy sets newFileName and the timestamps, and the receipt
                // then reads them, as does the log entry below.
                CopyUploadedFile();
                ShowReceipt();
                this.CloseButtonCaption = "OK";

                // Assumes the response contains "handlingsinfo"; if it is missing, the GetValue
                // calls below run on null.
                IJsonObject handlingsinfo = bolagsverketResponse.GetObject("handlingsinfo");
                TBvXbrlLog.GetInstance().AddFile(companyIdNo, newFileName);
                TBvXbrlLog.GetInstance().AddText($"Insänt Bolagsverket: Orgnr:{bolagsverketResponse.GetValue("orgnr")}, Inlämnare:{bolagsverketResponse.GetValue("avsandare")}, Undertecknare:{bolagsverketResponse.GetValue("undertecknare")}, dokumentlängd:{handlingsinfo.GetValue("dokumentlangd")}, idnummer:{handlingsinfo.GetValue("idnummer")}, sha256Checksumma:{handlingsinfo.GetValue("sha256checksumma")}");
                Log.Msg("A869FB3D-8339-47AB-BA92-76BD487A6FCA", TLogLevel.Debug, TLogType.Trace, "DoUpload END");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fyll verifikatet med data om behövligt
        /// </summary>
        private void FillReceipt()
        {
            CompanyName = TCompData.GetFirmName(baseAppStorageUnit);
            // The firm name is read again here instead of reusing CompanyName from the line above.
            ReceiptHeaderFirstHalf = "Revisionsberättelsen för " + TCompData.GetFirmName(baseAppStorageUnit);
            ReceiptHeaderSecondHalf = "har laddats upp till ett temporärt utrymme och är redo för signering";
            BodyText = "Den kommer in till Bolagsverket först när fastställelseintyget är signerat.";
            SSN = companyIdNo;
            StartDate = TCompData.GetStartFinancialYear(baseAppStorageUnit, 1);
            EndDate = TCompData.GetEndFinancialYear(baseAppStorageUnit, 1);
            Submitter = xbrlDeliveredByStr;
            SubmitTime = DocCreatedNice;
        }

        /// <summary>
        /// Kopiera den föreskrivna XBRLfilen
        /// </summary>
        private void CopyUploadedFile()
        {
            Log.Msg("9B64A056-3DBA-4057-8D8B-2B8733E34726", TLogLevel.Debug, TLogType.Trace, "CopyUploadedFile START");
            DateTime doccreatedtime = DateTime.Now;
            // Space-separated parts keep the name valid on the file system and unique to the
            // second, e.g. "Report 2024 03 15 14 05 09.xhtml". Two uploads in the same second
            // would make File.Copy throw.
            DocCreated = doccreatedtime.ToString("yyyy MM dd HH mm ss");
            DocCreatedNice = doccreatedtime.ToString("g");
            // The storage unit is cast to the audit type; any other storage type throws here.
            Log.Msg("8C0C17CB-D2FD-4993-8F81-D3ADF30AC0CF", TLogLevel.Debug, TLogType.Trace, ((AuditStorageUnit.TAuditStorageUnit)baseAppStorageUnit).FileName);
            var filepath = System.IO.Path.GetDirectoryName(((AuditStorageUnit.TAuditStorageUnit)baseAppStorageUnit).FileName);
            var filename = System.IO.Path.GetFileNameWithoutExtension(((AuditStorageUnit.TAuditStorageUnit)baseAppStorageUnit).FileName);
            newFileName = filepath + "\\" + filename + " " + DocCreated + ".xhtml";
            System.IO.File.Copy(exportFilename, newFileName);//kopiera tempfilen som har lämnats in och skickat den till denna nya path

            //updatera modellen med infon
            TMvAuditReportSveModel auditmodel = TMvAuditReportSveModel.GetAuditReportModel(null, ((AuditStorageUnit.TAuditStorageUnit)baseAppStorageUnit), TCompData.MakeYearsStr(1), "audit-report-data");

            if (auditmodel != null)
            {
                // Moves the pending "delivered by" value into the latest-delivered entry with a
                // timestamp, then clears it and resets the export flag so the next filing starts
                // fresh. The receipt shows the value captured here.
                xbrlDeliveredByStr = "";
                TStrMd model = (TStrMd)auditmodel.GetModelWithAddress("last-uploaded-bv-doc");
                model.Value = newFileName;

                TStrMd latestDeliveredByModel = (TStrMd)auditmodel.GetModelWithAddress("xbrl-delivered-by");
                xbrlDeliveredByStr = latestDeliveredByModel.Value;

                TStrMd gamlaDeliveredByModel = (TStrMd)auditmodel.GetModelWithAddress("xbrl-latest-delivered-by");
                gamlaDeliveredByModel.Value = xbrlDeliveredByStr + " " + DocCreatedNice;

                latestDeliveredByModel.Value = "";
                var exportXBRLmodel = (TBoolMd)auditmodel.GetModelWithAddress("createxbrl");
                exportXBRLmodel.Value = false;
            }
            Log.Msg("EDE96FDD-756D-4B52-93E0-A4DCD3F612C5", TLogLevel.Debug, TLogType.Trace, "CopyUploadedFile END");
        }

        /// <summary>
        /// Skapa XBRLfilen
        /// </summary>
        /// <param name="fileCurrency">Om valutan ska bytas ut byt ut SEK mot EUR i url</param>
        /// <returns></returns>
        private bool CreateFile(string fileCurreny)
        {
            //if has to be changed to false in case of avoiding attaching the auditreport to the report.
            includeAuditReport = true;
            fileCurrencyStr = fileCurreny;
            // The return value of the export is not checked by any caller, so a failed export is
            // only noticed later at upload.
            return _bvExportXbrl.DoExport(_bvExportXbrl.GetTaxonomyIds(), fileCurreny, exportFilename, "", false, includeAuditReport);

        }

        /// <summary>
        /// Hämta nuvarande valuta
        /// </summary>
        /// <returns></returns>
        private string GetSelectedCurrency()
        {
            return "SEK"; //som det fungerar idag finns inte möjlighet att rapportera i utländskvaluta
        }

        /// <summary>
        /// Öppna XBRLfilen i en webbläsare
        /// </summary>
        private void ReportXbrlExecute()
        {
            if (string.IsNullOrEmpty(exportFilename))
                throw new Exception("Kan inte hitta någon inlämnad fil");
            try
            {
                ExecuteExternalUnit.TExecuteExternal.StartHtmlBrowser(exportFilename);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Only the generic E_FAIL error shows a message; any other Win32 error is
                // swallowed without notice.
                if (ex.ErrorCode == unchecked((int)(0x80004005)))
                {
                    MessageBox.Show("Kan inte starta webbrowser för att visa upp Revisionsberättelsen");
                }
            }
        }

        public ObservableCollection<SignerClass> SignersList
        {
            get
            {
                return signerlist;
            }
            // Like NotifyEmailList, the setter drops the value and only raises notification.
            set { NotifyPropertyChanged(nameof(SignersList)); }
        }

        private bool CanShowXbrl()
        {
            return !string.IsNullOrEmpty(exportFilename);
        }

        /// <summary>
        /// The check format is the same as in VerifyExecute, but with the second argument false;
        /// only the result is used and the stored text is left unchanged.
        /// </summary>
        private bool CanVerify()
        {
            if (string.IsNullOrEmpty(SubmitterSsn))
                return false;
            var dispSsn = SubmitterSsn;
            dispSsn = dispSsn.Replace("-", "");
            return SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref dispSsn, false, ValidatePersonns10);
        }
        private bool CanSubmitExecute()
        {
            if (verifyIsOk && selectedSignerIndex >= 0 && ApproveConditionIsChecked)
                return true;
            return false;
        }
        public string AgreementText
        {
            get
            {
                return agreementText;
            }
            set
            {
                agreementText = value;
                NotifyPropertyChanged(nameof(AgreementText));
            }
        }
        private Boolean approveConditionIsChecked=false;
        public bool ApproveConditionIsChecked
        {
            get
            {
                return approveConditionIsChecked;
            }
            set
            {
                approveConditionIsChecked = value;
                NotifyPropertyChanged(nameof(ApproveConditionIsChecked));
            }
        }
        Boolean checkBoxEnabled;       
        public bool CheckBoxEnabled
        {
            get { return checkBoxEnabled; }
            set { checkBoxEnabled = value; NotifyPropertyChanged(nameof(CheckBoxEnabled)); }
        }

        bool testenvironment_Visible;

        public bool Testenvironment_Visible
        {
            get { return testenvironment_Visible; }
            set
            {
                if (testenvironment_Visible != value)
                {
                    testenvironment_Visible = value;
                    NotifyPropertyChanged(nameof(Testenvironment_Visible));
                }
            }
        }

        string closeButtonCaption;

        public string CloseButtonCaption
        {
            get { return closeButtonCaption; }
            set { closeButtonCaption = value; NotifyPropertyChanged("CloseButtonCaption"); }
        }

        /// <summary>
        /// VerifyCommand implementering. Hanterar verifikationsknappen
        /// </summary>
        private void VerifyExecute()
        {
            Log.Msg("4A120E47-0DF9-47B9-A6E7-9AD2531934E3", TLogLevel.Debug, TLogType.Trace, "VerifyExecute START");
            // Verified state is reset before the network call, so a failed or throwing verify
            // leaves submit disabled.
            SsnValidationState = SsnValidationStateEnum.Default;
            verifyIsOk = false;
            string dispSsn = "";
            dispSsn = SubmitterSsn;
            dispSsn = dispSsn.Replace("-", "");
            if (SSNNumberUnit.Units.SSNNumberUnit.CheckSsn(ref dispSsn, true, ValidatePersonns10))
            {
                // The century is added before the ID is stored and sent to the registry, so the
                // ten-digit input becomes twelve digits.
                SubmitterSsn = AddCenturyToSsn(dispSsn);
                if (GetBVCommunication() == null)
                    throw new Exception("Ett fel har uppstått med kommunikationen till bolagsverket");
                // Each verify starts a new session, and the same id is used by the upload later.
                sessionId = Guid.NewGuid().ToString();
                IJsonObject bolagsverketResponse;
                if (PrepareUpload(out bolagsverketResponse))
                {
                    AgreementText = bolagsverketResponse.GetValue("avtalstext");
                    CreateLineBreaksInAgreementText();
                    SsnValidationState = SsnValidationStateEnum.Valid;
                    verifyIsOk = true;
                    // The approval checkbox is enabled only when the registry returned agreement
                    // text.
                    CheckBoxEnabled = AgreementText.Length > 0;
                }
            }
            else
            {
                SsnValidationState = SsnValidationStateEnum.Invalid;
            }
            Log.Msg("5B95573C-EAEF-4CA7-A4BD-9763797922DE", TLogLevel.Debug, TLogType.Trace, "VerifyExecute END");
        }
        /// <summary>
        /// AgreementText displayas med raybricks "\r\n", dessa ska bytas till linebreaks.
        /// </summary>
        private void CreateLineBreaksInAgreementText()
        {
            // The registry text contains the literal characters backslash-r backslash-n, not real
            // line breaks, so the escaped pair is replaced here.
            AgreementText = AgreementText.Replace("\\r\\n", Environment.NewLine);            
        }
        /// <summary>
        /// Kontakta Bolagsverket och initiera uppladdning
        /// </summary>
        /// <param name="bolagsverketResponse"></param>
        /// <returns></returns>
        private bool PrepareUpload(out IJsonObject bolagsverketResponse)
        {
            string dispSsn = SubmitterSsn;
            bolagsverketResponse = GetBVCommunication().PrepareUpload(dispSsn, companyIdNo, sessionId);
            if (bolagsverketResponse != null)
                return true;
            return false;
        }

        private bool ItIsEnabled()
        {
            return true;
        }

        private string signatoryEmail;
        public string SignatoryEmail
        {
            get { return signatoryEmail; }
            set { signatoryEmail = value;NotifyPropertyChanged("SignatoryEmail"); }
        }

        private void UpdateSignersList()
        {
            signerlist.Clear();
   
            if (BasicSignerlist != null)
            {
                for (int i = 0; i < BasicSignerlist.Count; i++)
                {
                    SignerClass.AddSignerClass((BasicSignerlist.List[i] as TXbrlSigner).Person, (BasicSignerlist.List[i] as TXbrlSigner).Fornamn_Namn, (BasicSignerlist.List[i] as TXbrlSigner).Personnummer, signerlist);
                }
            }
            SignersListEnabled = signerlist.Count > 0;
            NotifyPropertyChanged(nameof(SignersList));
        }

        /// <summary>
        /// Index för vald undertecknare.
        /// </summary>
        public int SelectedSignerIndex
        {
            get
            {
                return selectedSignerIndex;
            }
            set
            {
                selectedSignerIndex = value;
                if (selectedSignerIndex >= 0)
                {
                    // Signer IDs longer than eight characters get a dash after the eighth, e.g.
                    // "197001011234" becomes "19700101-1234". Shorter IDs leave SignatorySsn
                    // unchanged from the previous selection.
                    if(signerlist[selectedSignerIndex].SSN.Length > 8)
                        SignatorySsn = signerlist[selectedSignerIndex].SSN.Insert(8,"-");
                    signatoryName = signerlist[selectedSignerIndex].FullName;
                }
                NotifyPropertyChanged(nameof(SelectedSignerIndex));
            }
        }
        public bool SignersListEnabled
        {
            get
            {
                return signersListEnabled;
            }
            set
            {
                if (signersListEnabled != value)
                {
                    signersListEnabled = value;
                    NotifyPropertyChanged(nameof(SignersListEnabled));
                }
            }
        }


        private string signatorySsn;
        public string SignatorySsn
        {
            get
            {
                return signatorySsn;
            }
            set
            {
                if (signatorySsn != value)
                {
                    signatorySsn = value;
                    NotifyPropertyChanged(nameof(SignatorySsn));
                }
            }
        }
        public string SubmitterSsn
        {
            get
            {
                return submitterSsn;
            }
            set
            {
                if (submitterSsn != value)
                {
                    verifyIsOk = false;
                    SsnValidationState = SsnValidationStateEnum.Default;
                }
                submitterSsn = value;
                NotifyPropertyChanged(nameof(SubmitterSsn));
            }
        }
        /// <summary>
        /// Visa verifikatet
        /// </summary>
        public void ShowReceipt()
        {
            //fyll verifikatet med data
            FillReceipt();

            //visa dialogen
            XbrlReceiptView.Execute(baseAppStorageUnit, this);
        }
        private string AddCenturyToSsn(string ssn)
        {
            if (ssn == null)
                return string.Empty;
            string ssnWithCentury = ssn;
            try
            {
                string first2Digits = ssn.Substring(0, 2);
                // Two-digit years above 10 are treated as 1900s and 00–10 as 2000s, e.g. "85..."
                // gives "1985..." and "05..." gives "2005...". A non-numeric or short string is
                // returned unchanged by the catch.
                int firstDigits = Convert.ToInt32(first2Digits);
                if (firstDigits > 10)
                    ssnWithCentury = "19" + ssn;
                else if (firstDigits <= 10)
                    ssnWithCentury = "20" + ssn;
            }
            catch { } //if it fails ignore this and use same string for further actions
            return ssnWithCentury;
        }
    }
}
