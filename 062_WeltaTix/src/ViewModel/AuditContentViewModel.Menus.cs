/*
 * Declares the main window's menu commands as get-only auto-properties whose initializers run when
 * an AuditContentViewModel is constructed, so each instance gets its own set of command objects.
 * Most are dedicated command classes that get their menu text from Resources. The rest are
 * DelegateCommands that wrap a lambda or one of the three static methods at the end, and most of
 * those take BaseCommand.IsOtherThanStartPageActive as their second argument. The lambdas and
 * static methods read App.auditApp.ActiveStorageUnit when they run, not when the command is made,
 * so they act on whichever document is open at that moment.
 */
using System.Windows;
using System.Windows.Input;
using CyveviaSystemTypes;
using PrintDlgUnit;
using WeltaTix.Commands;
using WeltaTix.Dialogs.PrintDlg;
using WeltaTix.Dialogs.XbrlDialogs;
using WeltaTix.Properties;

namespace WeltaTix.ViewModel
{
    /// <summary>
    /// The main window's menus after Files: the open document's printouts, filing and imports, its views, the templates,
    /// help and support, the bureau and (for an administrator) administration. Each item's command is made once, with the
    /// main window's content after the application's init(); a command class's own Visibility and CanExecute apply.
    /// </summary>
    partial class AuditContentViewModel
    {
        //Document
        public ICommand PrintCommand { get; } = new DelegateCommand(() => PrintDlgWindow.Execute(App.auditApp.ActiveStorageUnit), BaseCommand.IsOtherThanStartPageActive);
        /// <summary>
        /// FullDocumentPdf, ImportSie and UpdateAuditForm are static because a property initializer
        /// cannot refer to instance members.
        /// </summary>
        public ICommand FullDocumentPdfCommand { get; } = new DelegateCommand(FullDocumentPdf, BaseCommand.IsOtherThanStartPageActive);
        public ICommand XbrlFilingCommand { get; } = new DelegateCommand(() => XbrlDlgWindow.Execute(App.auditApp.ActiveStorageUnit), BaseCommand.IsOtherThanStartPageActive);
        public ICommand ImportSieCommand { get; } = new DelegateCommand(ImportSie, BaseCommand.IsOtherThanStartPageActive);
        /// <summary>
        /// Unlike the DelegateCommands above, these command classes get no start-page predicate
        /// from here, so any such check belongs to the class itself.
        /// </summary>
        public ICommand ImportSaftCommand { get; } = new ImportSaftCommand(Resources.Menu_Import_Saft);
        public ICommand ImportTextFileCommand { get; } = new ImportTextFileCommand(Resources.Menu_Import_Text_File);
        public ICommand ImportCSVTextDataCommand { get; } = new ImportCSVTextDataCommand(Resources.Menu_Import_Csv);
        /// <summary>
        /// No CanExecute predicate is passed here, unlike its neighbours, so this command is not
        /// tied to IsOtherThanStartPageActive.
        /// </summary>
        public ICommand SendToSupportCommand { get; } = new DelegateCommand(() => Dialogs.SendToSupportDlg.SendToSupportDlg.Execute(App.auditApp.ActiveStorageUnit));

        //Views
        public ICommand AccountBalanceViewCommand { get; } = new AccountBalanceViewCommand(Resources.Menu_Account_Balance);
        public ICommand ShowAccountBalanceViewCommand { get; } = new ShowAccountBalanceViewCommand(Resources.Menu_Show_Account_Balance);
        /// <summary>
        /// One class serves both row managers, and the bool argument is all that tells them apart:
        /// true here, false for the balance sheet.
        /// </summary>
        public ICommand IncomeStatementRowManagerViewCommand { get; } = new AccountRowManagerViewCommand(Resources.Menu_Income_Statement_Row_Manager, true);
        public ICommand BalanceSheetRowManagerViewCommand { get; } = new AccountRowManagerViewCommand(Resources.Menu_Balance_Sheet_Row_Manager, false);
        public ICommand ShowAccountRowManagerViewCommand { get; } = new ShowAccountRowManagerViewCommand(Resources.Menu_Show_Account_Row_Manager);
        public ICommand RRBCommand { get; } = new RRBCommand(Resources.Menu_RRB);
        public ICommand AuditStepViewCommand { get; } = new AuditStepViewCommand(Resources.Menu_Audit_Steps);
        public ICommand WorkPaperViewCommand { get; } = new WorkPaperViewCommand(Resources.Menu_Work_Paper);
        public ICommand ShowImportControlViewCommand { get; } = new ShowImportControlViewCommand(Resources.Menu_Import_Control);
        public ICommand GoToImportDataFormCommand { get; } = new GoToImportDataFormCommand(Resources.Menu_Import_Data_Form);
        public ICommand UpdateWorkPageCommand { get; } = new UpdateWorkPageCommand(Resources.Menu_Update_Work_Pages);

        //Templates
        public ICommand AddHeaderFooterGroupCommand { get; } = new AddHeaderFooterGroupCommand(Resources.Menu_Add_Header_Footer_Group);
        public ICommand EditCheckListCommand { get; } = new EditCheckListCommand(Resources.Menu_Edit_Checklists);
        public ICommand TemplateClearOptionsCommand { get; } = new DelegateCommand(() => Dialogs.TemplateClearOptionsDlg.TemplateClearOptionsDlg.Execute(App.auditApp.ActiveStorageUnit), BaseCommand.IsOtherThanStartPageActive);
        public ICommand UpdateAuditFormCommand { get; } = new DelegateCommand(UpdateAuditForm, BaseCommand.IsOtherThanStartPageActive);

        //Help and support
        public ICommand NewsCommand { get; } = new NewsCommand(Resources.Menu_News);
        /// <summary>
        /// The path is built by plain string concatenation when the view model is made, so a later
        /// change to ProgramPath is not seen. Any separator between the folder and the file name
        /// has to come from one of the two strings.
        /// </summary>
        public ICommand UserManualCommand { get; } = new UserManualCommand(Resources.Menu_User_Manual, TMEPGlobal.ProgramPath + Resources.Menu_Filename_UserManual);
        public ICommand GuideWeltaTixCommand { get; } = new GuideWeltaTixCommand(Resources.Menu_Guide, TMEPGlobal.ProgramPath + Resources.Menu_Filename_Guide);
        public ICommand ShowGuideCommand { get; } = new ShowGuideCommand(Resources.Menu_Show_Guide);
        public ICommand ShowReportInfoCommand { get; } = new ShowReportInfoCommand(Resources.Menu_Report_Info, TMEPGlobal.ProgramPath + Resources.Menu_Filename_ReportInfo);
        public ICommand GeneralTermsOfUseCommand { get; } = new GeneralTermsOfUseCommand(Resources.Menu_General_Terms, TMEPGlobal.ProgramPath + Resources.Menu_Filename_GeneralTerms);
        public ICommand QualityControlCommand { get; } = new QualityControlCommand(Resources.Menu_Quality_Control, TMEPGlobal.ProgramPath + Resources.Menu_Filename_QualityControl);
        public ICommand ShowIntStandardsCommand { get; } = new ShowIntStandardsCommand(Resources.Menu_Int_Standards, TMEPGlobal.ProgramPath + Resources.Menu_Filename_IntStandards);
        public ICommand StartPdfReaderCommand { get; } = new StartPdfReaderCommand(Resources.Menu_Pdf_Reader, TMEPGlobal.ProgramPath + Resources.Menu_Filename_PdfReader);
        public ICommand FaqCommand { get; } = new FaqCommand(Resources.Menu_Faq);
        public ICommand SearchFAQCommand { get; } = new SearchFAQCommand(Resources.Menu_Search_Faq);
        public ICommand WwwShortcutCommand { get; } = new WwwShortcutCommand(Resources.Menu_Www_Shortcut);
        public ICommand RegisterNewsCommand { get; } = new RegisterNewsCommand(Resources.Menu_Register_News);
        public ICommand UpdateApplicationOnInternetCommand { get; } = new UpdateApplicationOnInternetCommand(Resources.Menu_Update_Application);
        public ICommand NjDirectCommand { get; } = new NjDirectCommand(Resources.Menu_Remote_Support);
        /// <summary>
        /// This command gets its text through an object initializer that sets CommandDesecription,
        /// not through a constructor argument, so the text is set just after construction.
        /// </summary>
        public ICommand EMailCommand { get; } = new EMailCommand { CommandDesecription = Resources.Menu_EMail };
        public ICommand OpenTeamWorkCommand { get; } = new OpenTeamWorkCommand(Resources.Menu_Team_Work);
        public ICommand ExploreProgramPathCommand { get; } = new ExploreProgramPathCommand(Resources.Menu_Explore_Program_Path);
        public ICommand ExploreFirstFixedDiskCommand { get; } = new ExploreFirstFixedDiskCommand(Resources.Menu_Show_The_Folder_X);
        /// <summary>
        /// The dialog's Execute is passed as a method group, so it must take no arguments. Like
        /// SendToSupportCommand, it gets no predicate.
        /// </summary>
        public ICommand QualifiedOptionsCommand { get; } = new DelegateCommand(Dialogs.QualifiedOptionsDlg.QualifiedOptionsDlg.Execute);

        //Bureau
        public ICommand OperationStatusCommand { get; } = new OperationStatusCommand(Resources.Menu_Operation_Status);
        public ICommand RunClientRegisterCommand { get; } = new RunClientRegisterCommand(Resources.Menu_Client_Register);

        //Administration (started with /admin)
        public bool Administrator { get { return App.auditApp.Administrator; } }
        /// <summary>
        /// These commands are constructed whatever Administrator returns; the property does not
        /// gate their creation.
        /// </summary>
        public ICommand DumpMvXmlStructureCommand { get; } = new DumpMvXmlStructureCommand(Resources.Menu_Dump_Model);
        public ICommand GenerateFlatMvModelFileCommand { get; } = new GenerateFlatMvModelFileCommand(Resources.Menu_Flat_Model_File);
        public ICommand GetCurrentMvAdressCommand { get; } = new GetCurrentMvAdressCommand(Resources.Menu_Current_Model_Address);
        public ICommand ExportXbrlDebugCommand { get; } = new ExportXbrlDebugCommand(Resources.Menu_Xbrl_Debug_Export);
        public ICommand SaveDbCommand { get; } = new SaveDbCommand(Resources.Menu_Save_Db);
        public ICommand RepairDbCommand { get; } = new RepairDbCommand(Resources.Menu_Repair_Db);
        public ICommand LoggingActiveCommand { get; } = new LoggingActiveCommand(Resources.Menu_Logging_Active);
        public ICommand ShowLoggWindowCommand { get; } = new ShowLoggWindowCommand(Resources.Menu_Log_Window);
        public ICommand ToggleOfficeExportFunctionVersionCommand { get; } = new ToggleOfficeExportFunctionVersionCommand(Resources.Menu_Office_Export_Function_Version);
        public ICommand DianosticCommand { get; } = new DianosticCommand(Resources.Menu_Diagnostic);

        /// <summary>The PDF of the whole document (every printout of its print tree), as a new financial year's documentation makes it.</summary>
        static void FullDocumentPdf()
        {
            // The print tree is built anew from the active document on each call, so it reflects
            // the document as it is when the menu item is chosen.
            TPrintDlgForm.CreateFullDokPDF(TPrintDlgForm.qj.bzp, App.auditApp.ActiveStorageUnit, BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(App.auditApp.ActiveStorageUnit), false);
        }

        /// <summary>Imports the SIE file the user picks into the open document (through the import control the start registers).</summary>
        static void ImportSie()
        {
            // The filter string comes from AuditAppRes resources, not from this project's
            // Resources.
            Microsoft.Win32.OpenFileDialog Dialog = new Microsoft.Win32.OpenFileDialog { Filter = AuditAppRes.Properties.Resources.cSieFilesFilterMessage };
            // ShowDialog returns a nullable bool, and only an explicit true leads to an import;
            // false or null does nothing. The main window is passed as owner.
            if (Dialog.ShowDialog(Application.Current.MainWindow) == true)
                SieImportUnit.TSieFileReader.Import(App.auditApp.ActiveStorageUnit, SieImportUnit.TSieImportType.sitDefault, Dialog.FileName, false);
        }

        /// <summary>The update of the document's audit form from the audit step template, at the post last visited (of the audit step view shown).</summary>
        static void UpdateAuditForm()
        {
            // ActiveView may return null. In that case, or when its model is not a TMEPModel, the
            // as cast hands the dialog a null model instead of throwing.
            DataModelTypes.IMEPView View = BaseCommand.ActiveView();
            UpdateAuditFormUnit.TUpdateAuditForm.ShowDlg(UpdateAuditFormUnit.TUpdateAuditForm.oa.bxj, View != null ? View.GetModel() as CYVEVIAModelUnit.TMEPModel : null,
                App.auditApp.ActiveStorageUnit, Commands.AuditStepViewCommand.GetCurrentAuditPost());
        }
    }
}
