// WeltaTix.Properties.Resources: the program's texts are in no part; each property answers its own name, and each key of Resources.resx (read through ResourceManager) holds its own name.
namespace WeltaTix.Properties
{
    public class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        public static System.Resources.ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("WeltaTix.Properties.Resources", typeof(Resources).Assembly)); }
        }

        public static string AuditDocumentListWindow_YearIndependent { get { return "AuditDocumentListWindow_YearIndependent"; } }
        public static string CommandsView_CreateOwnReport_Button { get { return "CommandsView_CreateOwnReport_Button"; } }
        public static string CommandsView_SetOrShowClientStatus_Button { get { return "CommandsView_SetOrShowClientStatus_Button"; } }
        public static string ImportControl_Dialog_Caption_ConfirmDeleteItem { get { return "ImportControl_Dialog_Caption_ConfirmDeleteItem"; } }
        public static string ImportControl_Dialog_ConfirmDeleteItem { get { return "ImportControl_Dialog_ConfirmDeleteItem"; } }
        public static string InfoView_DeleteLinkQuestionFileSharde { get { return "InfoView_DeleteLinkQuestionFileSharde"; } }
        public static string InfoView_DeleteLinkQuestionNew { get { return "InfoView_DeleteLinkQuestionNew"; } }
        public static string InfoView_DeleteLinkQuestion_Caption { get { return "InfoView_DeleteLinkQuestion_Caption"; } }
        public static string MainWindow_Tab_Audit { get { return "MainWindow_Tab_Audit"; } }
        public static string MainWindow_Tab_Editable_Templates { get { return "MainWindow_Tab_Editable_Templates"; } }
        public static string Menu_Close { get { return "Menu_Close"; } }
        public static string Menu_Exit { get { return "Menu_Exit"; } }
        public static string Menu_Files { get { return "Menu_Files"; } }
        public static string Menu_Lock_File { get { return "Menu_Lock_File"; } }
        public static string Menu_New_Financial_Year { get { return "Menu_New_Financial_Year"; } }
        public static string Menu_Open { get { return "Menu_Open"; } }
        public static string Menu_Recent_Files { get { return "Menu_Recent_Files"; } }
        public static string Menu_Save_As_Template { get { return "Menu_Save_As_Template"; } }
        public static string Menu_Close_Wordprocessing_Templates_Hint { get { return "Menu_Close_Wordprocessing_Templates_Hint"; } }
        public static string Menu_Filename_Guide { get { return "Menu_Filename_Guide"; } }
        public static string Menu_Open_And_Show_Editable_Templates_Hint { get { return "Menu_Open_And_Show_Editable_Templates_Hint"; } }
        public static string Menu_Save_Word_Processing_Template_Hint { get { return "Menu_Save_Word_Processing_Template_Hint"; } }
        public static string Menu_Show_The_Folder_X { get { return "Menu_Show_The_Folder_X"; } }
        public static string OfficeExportImpl_SaveAsTitle { get { return "OfficeExportImpl_SaveAsTitle"; } }
        public static string SelectAccountsDlg_COAT_New { get { return "SelectAccountsDlg_COAT_New"; } }
        public static string SelectAccountsDlg_COAT_Old { get { return "SelectAccountsDlg_COAT_Old"; } }
        public static string SelectAccountsDlg_Description { get { return "SelectAccountsDlg_Description"; } }
        public static string SieImportControlView_Close { get { return "SieImportControlView_Close"; } }
        public static string SieImportControlView_ColumnAccountName { get { return "SieImportControlView_ColumnAccountName"; } }
        public static string SieImportControlView_ColumnAccountNo { get { return "SieImportControlView_ColumnAccountNo"; } }
        public static string SieImportControlView_ColumnAccountType { get { return "SieImportControlView_ColumnAccountType"; } }
        public static string SieImportControlView_ColumnCbInAccountManager { get { return "SieImportControlView_ColumnCbInAccountManager"; } }
        public static string SieImportControlView_ColumnCbInFile { get { return "SieImportControlView_ColumnCbInFile"; } }
        public static string SieImportControlView_ColumnCbPrevYear { get { return "SieImportControlView_ColumnCbPrevYear"; } }
        public static string SieImportControlView_ColumnChecksum { get { return "SieImportControlView_ColumnChecksum"; } }
        public static string SieImportControlView_ColumnDate { get { return "SieImportControlView_ColumnDate"; } }
        public static string SieImportControlView_ColumnDeviation { get { return "SieImportControlView_ColumnDeviation"; } }
        public static string SieImportControlView_ColumnDiff { get { return "SieImportControlView_ColumnDiff"; } }
        public static string SieImportControlView_ColumnFinancialYearCB_OB { get { return "SieImportControlView_ColumnFinancialYearCB_OB"; } }
        public static string SieImportControlView_ColumnJournalEntry { get { return "SieImportControlView_ColumnJournalEntry"; } }
        public static string SieImportControlView_ColumnObCurrentYear { get { return "SieImportControlView_ColumnObCurrentYear"; } }
        public static string SieImportControlView_ColumnObInAccountsBalance { get { return "SieImportControlView_ColumnObInAccountsBalance"; } }
        public static string SieImportControlView_ColumnObInFile { get { return "SieImportControlView_ColumnObInFile"; } }
        public static string SieImportControlView_ColumnSumCredit { get { return "SieImportControlView_ColumnSumCredit"; } }
        public static string SieImportControlView_ColumnSumDebet { get { return "SieImportControlView_ColumnSumDebet"; } }
        public static string SieImportControlView_ColumnText { get { return "SieImportControlView_ColumnText"; } }
        public static string SieImportControlView_ColumnVoucher { get { return "SieImportControlView_ColumnVoucher"; } }
        public static string SieImportControlView_DuplicatedVouchers_TabCaption { get { return "SieImportControlView_DuplicatedVouchers_TabCaption"; } }
        public static string SieImportControlView_Import { get { return "SieImportControlView_Import"; } }
        public static string SieImportControlView_IncorrectBalance_Description { get { return "SieImportControlView_IncorrectBalance_Description"; } }
        public static string SieImportControlView_IncorrectBalance_Header { get { return "SieImportControlView_IncorrectBalance_Header"; } }
        public static string SieImportControlView_IncorrectBalance_TabCaption { get { return "SieImportControlView_IncorrectBalance_TabCaption"; } }
        public static string SieImportControlView_JournalEntryNotBalanced_Description { get { return "SieImportControlView_JournalEntryNotBalanced_Description"; } }
        public static string SieImportControlView_JournalEntryNotBalanced_Header { get { return "SieImportControlView_JournalEntryNotBalanced_Header"; } }
        public static string SieImportControlView_JournalEntryNotBalanced_TabCaption { get { return "SieImportControlView_JournalEntryNotBalanced_TabCaption"; } }
        public static string SieImportControlView_SieBalanceImport_BalanceText { get { return "SieImportControlView_SieBalanceImport_BalanceText"; } }
        public static string SieImportControlView_SieClosingTest_Description { get { return "SieImportControlView_SieClosingTest_Description"; } }
        public static string SieImportControlView_SieClosingTest_Header { get { return "SieImportControlView_SieClosingTest_Header"; } }
        public static string SieImportControlView_SieClosingTest_TabCaption { get { return "SieImportControlView_SieClosingTest_TabCaption"; } }
        public static string SieImportControlView_SieFileYear_Description { get { return "SieImportControlView_SieFileYear_Description"; } }
        public static string SieImportControlView_SieFileYear_Header { get { return "SieImportControlView_SieFileYear_Header"; } }
        public static string SieImportControlView_SieFileYear_TabCaption { get { return "SieImportControlView_SieFileYear_TabCaption"; } }
        public static string SieImportControlView_SieKTYP_Description { get { return "SieImportControlView_SieKTYP_Description"; } }
        public static string SieImportControlView_SieKTYP_Header { get { return "SieImportControlView_SieKTYP_Header"; } }
        public static string SieImportControlView_SieKTYP_TabCaption { get { return "SieImportControlView_SieKTYP_TabCaption"; } }
        public static string SieImportControlView_SieOpeningTest_Description { get { return "SieImportControlView_SieOpeningTest_Description"; } }
        public static string SieImportControlView_SieOpeningTest_Header { get { return "SieImportControlView_SieOpeningTest_Header"; } }
        public static string SieImportControlView_SieOpeningTest_TabCaption { get { return "SieImportControlView_SieOpeningTest_TabCaption"; } }
        public static string SieImportControlView_Title { get { return "SieImportControlView_Title"; } }
        public static string SignatureRowPanelView_ApprovedBy { get { return "SignatureRowPanelView_ApprovedBy"; } }
        public static string SignatureRowPanelView_CreatedBy { get { return "SignatureRowPanelView_CreatedBy"; } }
        public static string StartMasterPage_ApplicationName { get { return "StartMasterPage_ApplicationName"; } }
        public static string StartView_CalendarGroupDateFormat { get { return "StartView_CalendarGroupDateFormat"; } }
        public static string StartView_DeleteCalendarEntryCaption { get { return "StartView_DeleteCalendarEntryCaption"; } }
        public static string StartView_DeleteCalendarEntryText { get { return "StartView_DeleteCalendarEntryText"; } }
        public static string StartView_LastUpdated { get { return "StartView_LastUpdated"; } }
        public static string StartView_RegCalendarSection { get { return "StartView_RegCalendarSection"; } }
        public static string StartView_RegUserDefinedCount { get { return "StartView_RegUserDefinedCount"; } }
        public static string StartView_RegUserDefinedDeletedEntries { get { return "StartView_RegUserDefinedDeletedEntries"; } }
        public static string StartView_RegUserDefinedPrefix { get { return "StartView_RegUserDefinedPrefix"; } }
        public static string StartView_WebService_Language { get { return "StartView_WebService_Language"; } }
        public static string Test3_Caption { get { return "Test3_Caption"; } }
        public static string Test3_Info { get { return "Test3_Info"; } }
        public static string Test4_Caption { get { return "Test4_Caption"; } }
        public static string Test4_Info { get { return "Test4_Info"; } }
        public static string Test6_Caption { get { return "Test6_Caption"; } }
        public static string Test6_Info { get { return "Test6_Info"; } }
        public static string Test7_Caption { get { return "Test7_Caption"; } }
        public static string Test7_Info { get { return "Test7_Info"; } }
        public static string UnknownLedgerEntriesReport_AccountName { get { return "UnknownLedgerEntriesReport_AccountName"; } }
        public static string UnknownLedgerEntriesReport_AccountNo { get { return "UnknownLedgerEntriesReport_AccountNo"; } }
        public static string UnknownLedgerEntriesReport_Description1 { get { return "UnknownLedgerEntriesReport_Description1"; } }
        public static string UnknownLedgerEntriesReport_Description2 { get { return "UnknownLedgerEntriesReport_Description2"; } }
        public static string UnknownLedgerEntriesReport_Description3 { get { return "UnknownLedgerEntriesReport_Description3"; } }
        public static string UnknownLedgerEntriesReport_FinancialYear { get { return "UnknownLedgerEntriesReport_FinancialYear"; } }
        public static string UnknownLedgerEntriesReport_Title { get { return "UnknownLedgerEntriesReport_Title"; } }
        public static string UnknownLedgerEntriesReport_UnknownLedgers { get { return "UnknownLedgerEntriesReport_UnknownLedgers"; } }
        public static string UnknownLedgerEntriesReport_YearChangeExcludeUnknownLedgers1 { get { return "UnknownLedgerEntriesReport_YearChangeExcludeUnknownLedgers1"; } }
        public static string UnknownLedgerEntriesReport_YearChangeExcludeUnknownLedgers2 { get { return "UnknownLedgerEntriesReport_YearChangeExcludeUnknownLedgers2"; } }
        public static string Www_UserManual { get { return "Www_UserManual"; } }
    }
}
