/*
 * Drives the print dialog for one audit storage unit. It wraps the print tree's top-level items as
 * bindable PrintNode objects and exposes commands to select printouts, pick a printer, save and
 * load named presets, print, preview and export to PDF. The constructor reads the current printer
 * and the page-break and attachment options, then lists the preset files in the templates folder.
 * Choosing a preset through SettingsText loads it into the tree, and option changes are written
 * straight back to TOptions. PDF export turns these options into export settings, shows the save
 * dialog and hands the result to PrintTreeHelper.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using WeltaTix.ViewModel;
using System.Windows.Input;
using AuditStorageUnit;
using AuditBasicUnit;
using BaseAppStorageUnit;
using PrintTreeUnit;
using RePaths.Units;
using ReportGeneratorManagerUnit;
using WeltaTix.Commands;
using WeltaTix.Dialogs.InputTextDlg;
using System.IO;
using MvNavigationTreeUnit;
using ReportTypesUnit;
using PrintOutPdfUnit;
using OptionsUnit;
using PdfGeneratorUnit;
using HelpSystemUnit;
using CyveviaSystemUtils;
using SavePdfDialogUnit;
using PdfExportSettingsUnit;
using AuditPrint;
using RePrintTreeClassUnit;
using Borland.Vcl;

namespace WeltaTix.Dialogs.PrintDlg
{
    public class PrintDlgViewModel : ViewModelBase
    {
        /// <summary>
        /// Presets are files with this extension in the templates folder, and the list shows their
        /// file names with the extension kept.
        /// </summary>
        private const string settingsExtension = ".ps";
        /// <summary>
        /// This is the placeholder for "no preset". SettingsText skips loading only when it holds
        /// exactly this value, leading space included.
        /// </summary>
        private const string noSelectionText = " ---";

        /// <summary>
        /// This public field sits behind SelectedPrinter, so writing it directly raises no change
        /// notification; IsPdfDriver and ForcePdfPrintout read it.
        /// </summary>
        public string selectedPrinter;
        /// <summary>
        /// Writing this field directly bypasses the preset loading in the SettingsText setter.
        /// </summary>
        public string settingsText;
        private ObservableCollection<string> settingsList;
        private bool settingsListHasData;

        private TAuditStorageUnit auditStorageUnit;
        private TPrintTreeRoot printTree;
        /// <summary>
        /// These cache the TOptions page-break and attachment values; their property setters write
        /// every change back to TOptions.
        /// </summary>
        private bool printWithPageBreak;
        private int pdfOptionIndex;

        #region Binding Properties
        public ICommand SelectPrinterCommand { get; set; }
        public ICommand SaveSelectionsAndSettingsCommand { get; set; }
        public ICommand HelpCommand { get; set; }
        public ICommand SelectAllCommand { get; set; }
        public ICommand UnselectAllCommand { get; set; }
        public ICommand PrintCommand { get; set; }
        public ICommand PreviewCommand { get; set; }
        public ICommand ToPdfCommand { get; set; }

        #endregion


        /// <summary>
        /// Order matters here: saveSettingsDir must be set before FillSettingsList scans it. Its
        /// field initializer runs before this body, so the assignment below replaces the empty
        /// value.
        /// </summary>
        public PrintDlgViewModel(TAuditStorageUnit auditStorageUnit, TPrintTreeRoot printTree)
        {

            this.auditStorageUnit = auditStorageUnit;
            this.printTree = printTree;

            settingsText = "---";
            settingsList = new ObservableCollection<string>();

            #region Binding Properties
            SelectPrinterCommand = new DelegateCommand(SelectPrinterExecute);
            SaveSelectionsAndSettingsCommand = new DelegateCommand(SaveSelectionsAndSettingsExecute);
            HelpCommand = new DelegateCommand(HelpExecute);
            SelectAllCommand = new DelegateCommand(SelectAllExecute);
            UnselectAllCommand = new DelegateCommand(UnselectAllExecute);
            // Print, Preview and PDF export can run only while the tree reports at least one
            // selected printout.
            PrintCommand = new DelegateCommand(PrintExecute, SomethingSelected);
            PreviewCommand = new DelegateCommand(PreviewExecute, SomethingSelected);
            ToPdfCommand = new DelegateCommand(ToPdfExecute, SomethingSelected);
            // All trailing separators are trimmed and exactly one is added back, so a path ending
            // in one separator and a path ending in none both end in one. SettingsText depends on
            // this when it appends a bare file name.
            saveSettingsDir = RePaths.Units.RePaths.GetTemplatesPath(true).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            #endregion



            // The dialog starts with the printer that the report generator manager currently holds
            // for this storage unit.
            selectedPrinter = TReportGeneratorManager.GetInstance(auditStorageUnit.StorageUnit).GetPrinterName();
            // FillSettingsList sets SettingsText to the placeholder, replacing the initial "---",
            // so no preset is loaded at startup.
            FillSettingsList();

            printWithPageBreak = TOptions.GetInstance().GetIfPageBreaks();
            pdfOptionIndex = (int)TOptions.GetInstance().GetAttachmentOptions();

            WrappAllNodes();
        }


        private bool SomethingSelected()
        {
            return printTree.AnyPrintoutSelected();
        }


        private string saveSettingsDir = "";

        #region Binding Properties
        public string SelectedPrinter
        {
            get
            {
                return selectedPrinter;
            }

            set
            {
                selectedPrinter = value;
                NotifyPropertyChanged("SelectedPrinter");
            }
        }

        public string SettingsText
        {
            get
            {
                return settingsText;
            }

            set
            {
                settingsText = value;
                // Picking a list entry loads that preset from the folder path plus the file name,
                // for example the templates folder with a trailing separator plus "Year.ps". The
                // placeholder loads nothing, and neither does a null tree.
                if (printTree != null && settingsText != noSelectionText)
                    printTree.LoadSelectionAndSettings(saveSettingsDir + settingsText);
                NotifyPropertyChanged("SettingsText");
            }
        }

        public ObservableCollection<string> SettingsList
        {
            get
            {
                return settingsList;
            }

            private set
            {
                settingsList = value;
                NotifyPropertyChanged("SettingsList");
            }
        }

        public bool SettingsListHasData
        {
            get
            {
                return settingsListHasData;
            }

            private set
            {
                settingsListHasData = value;
                NotifyPropertyChanged("SettingsListHasData");
            }
        }

        public ObservableCollection<PrintNode> Source { get; private set; }

        #endregion


        /// <summary>
        /// Empty headlines are removed from the tree first, so they never reach Source. Each
        /// top-level item becomes a PrintNode with no parent, and an item that is not a TPrintNode
        /// is passed on as null. Source's setter raises no change notification.
        /// </summary>
        private void WrappAllNodes()
        {
            printTree.RemoveEmptyHeadlines();
            Source = new ObservableCollection<PrintNode>();
            foreach (object item in printTree)
                Source.Add(new PrintNode(null, item as TPrintNode));
        }


        public bool PrintWithPageBreak
        {
            get
            {
                return printWithPageBreak;
            }

            set
            {
                // The value is stored in TOptions as soon as it changes, so GetUsePdfComponent,
                // which reads TOptions rather than this field, sees the same value.
                printWithPageBreak = value;
                TOptions.GetInstance().SetIfPageBreaks(printWithPageBreak);
                NotifyPropertyChanged("PrintWithPageBreak");
            }
        }


        public int PdfOptionIndex
        {
            get
            {
                return pdfOptionIndex;
            }

            set
            {
                pdfOptionIndex = value;
                // The index is stored in TOptions by casting it through byte to
                // TAttachmentOptions; GetPdfAttachedOption maps the index on its own.
                TOptions.GetInstance().SetAttachmentOptions((TAttachmentOptions)(byte)pdfOptionIndex);
                NotifyPropertyChanged("PdfOptionIndex");
            }
        }

        /// <summary>
        /// Without page breaks the result is always AllSelected, whatever the index. With page
        /// breaks, 0 gives AllSelected, 1 gives OnlyNeeded, 2 gives LargestOnly, and any other
        /// value, such as 3 or -1, gives ExternalFiles.
        /// </summary>
        private TAttachmentOptions GetPdfAttachedOption()
        {
            if (!printWithPageBreak)
                return TAttachmentOptions.AllSelected;

            switch (pdfOptionIndex)
            {
                case 0:
                    return TAttachmentOptions.AllSelected;
                case 1:
                    return TAttachmentOptions.OnlyNeeded;
                case 2:
                    return TAttachmentOptions.LargestOnly;
            }
            return TAttachmentOptions.ExternalFiles;
        }

        /// <summary>
        /// OnlyNeeded and LargestOnly give names-only bookmarks. AllSelected and ExternalFiles,
        /// including every case without page breaks, give NamesIfExtFile.
        /// </summary>
        private TAttachmentBookmarkOptions AttachmentBookmarkOptions()
        {
            TAttachmentOptions att = GetPdfAttachedOption();
            if (att == TAttachmentOptions.LargestOnly || att == TAttachmentOptions.OnlyNeeded)
            {
                return TAttachmentBookmarkOptions.NamesOnly;
            }
            else
                return TAttachmentBookmarkOptions.NamesIfExtFile;
        }


        #region Print and Pdf

        /// <summary>
        /// The export options include an index, and the finished file is not opened afterwards. The
        /// settings become the save dialog's defaults, and the export runs only if the dialog
        /// returns true.
        /// </summary>
        private void ToPdfExecute()
        {
            PdfGeneratorUnit.TPdfExportOptions pdfExportOptions;
            PdfExportSettingsUnit.TPdfExportSettings pdfExportSettings = new PdfExportSettingsUnit.TPdfExportSettings();
            PrintTreeHelper.InitPdfSettings(pdfExportSettings);
            pdfExportSettings.AttachmentOptions = GetPdfAttachedOption();
            pdfExportSettings.AttachmentBookmarkOptions = AttachmentBookmarkOptions();
            pdfExportOptions = new PdfGeneratorUnit.TPdfExportOptions(pdfExportSettings, null);
            pdfExportOptions.ExportWithIndex = true;
            pdfExportOptions.ExportSettings.ViewFile = false;
            // IsBureauReady is a static flag on the dialog class, so the finally block clears it
            // even if the dialog or the export throws. It is cleared for non-bureau files too.
            try
            {
                // An unsaved storage unit has no file name, so the default file name supplies the
                // base name instead.
                string fileName = Path.GetFileName(auditStorageUnit.FileName);
                if (string.IsNullOrEmpty(fileName))
                    fileName = Path.GetFileName(TAuditBasic.GetDefaultWkaFileName(auditStorageUnit));
                string exportDir = RePaths.Units.RePaths.GetPDFExportPath(true);
                // Bureau files are exported next to the storage file, or into TigerFilePath when
                // the unit is unsaved. If neither is known, the PDF export folder is kept.
                if (auditStorageUnit.IsBureauFile)
                {
                    SavePdfDialogUnit.TSavePdfDialog.IsBureauReady = true;
                    pdfExportSettings.SaveToBureau = true;
                    string bureauDir = string.Empty;
                    if (string.IsNullOrEmpty(auditStorageUnit.FileName))
                        bureauDir = auditStorageUnit.TigerFilePath;
                    else
                        bureauDir = Path.GetDirectoryName(auditStorageUnit.FileName);
                    if (!string.IsNullOrEmpty(bureauDir))
                        exportDir = bureauDir;
                }
                // The chosen folder and base name are combined, and the helper is given ".pdf" for
                // the extension; the result is the file name the save dialog proposes.
                pdfExportSettings.FileName = PrintTreeHelper.GetFileNameAndChangeExtension(Path.Combine(exportDir, fileName), ".pdf");
                if (SavePdfDialogUnit.TSavePdfDialog.ShowDlg(pdfExportSettings, exportDir, true))
                {
                    PrintTreeHelper.ExportPdf(auditStorageUnit, printTree, pdfExportSettings, pdfExportOptions);
                }
            }
            finally
            {
                SavePdfDialogUnit.TSavePdfDialog.IsBureauReady = false;
            }
        }

        private void PreviewExecute()
        {
            PrintTreeHelper.PrintOrPreview(auditStorageUnit, printTree, true);
        }

        /// <summary>
        /// With a temporary file the save dialog is skipped and the result is always true.
        /// Otherwise the bureau flag follows the storage unit, the dialog proposes the storage file
        /// name with ".pdf", and its result tells the caller whether to export. Unlike
        /// ToPdfExecute, no index option is set here.
        /// </summary>
        private bool GetPdfExportOptions(bool useTempPdfFile, out PdfGeneratorUnit.TPdfExportOptions pdfExportOptions)
        {
            PdfExportSettingsUnit.TPdfExportSettings pdfExportSettings = new PdfExportSettingsUnit.TPdfExportSettings();
            PrintTreeHelper.InitPdfSettings(pdfExportSettings);
            pdfExportSettings.AttachmentOptions = GetPdfAttachedOption();
            pdfExportSettings.AttachmentBookmarkOptions = AttachmentBookmarkOptions();
            pdfExportOptions = new PdfGeneratorUnit.TPdfExportOptions(pdfExportSettings, null);

            if (useTempPdfFile)
            {
                pdfExportSettings.FileName = TFileUtils.GetTempFileName();
                return true;
            }

            SavePdfDialogUnit.TSavePdfDialog.IsBureauReady = auditStorageUnit.IsBureauFile;
            pdfExportSettings.FileName = PrintTreeHelper.GetFileNameAndChangeExtension(auditStorageUnit.FileName, ".pdf");
            return SavePdfDialogUnit.TSavePdfDialog.ShowDlg(pdfExportSettings, RePaths.Units.RePaths.GetPDFExportPath(true), true);
        }

        /// <summary>
        /// The PDF is exported first. Only in temporary-file mode, and only if the file exists
        /// afterwards, is it sent to the selected printer and then deleted.
        /// </summary>
        private void ForcePdfPrintout(bool useTmpPdfFile)
        {
            PdfGeneratorUnit.TPdfExportOptions pdfExportOptions;
            if (GetPdfExportOptions(useTmpPdfFile, out pdfExportOptions))
            {
                PdfExportSettingsUnit.TPdfExportSettings pdfExportSettings = pdfExportOptions.ExportSettings;
                PrintTreeHelper.ExportPdf(auditStorageUnit, printTree, pdfExportSettings, pdfExportOptions);
                if (useTmpPdfFile && File.Exists(pdfExportSettings.FileName))
                {
                    string error;
                    TPdfPrintout.PrintPdf(pdfExportSettings.FileName, out error, selectedPrinter);
                    File.Delete(pdfExportOptions.ExportSettings.FileName);
                }
            }
        }

        private bool IsPdfDriver()
        {
            // A null printer gives false; any printer name containing "pdf" in any letter case
            // gives true.
            return selectedPrinter != null && selectedPrinter.IndexOf("PDF", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private bool IsNodeSelectedAndHasAttachments(TPrintNode node)
        {
            // Only audit form nodes can count. The result is true when GetAttachedFiles returns a
            // non-null list with at least one entry; the node's selection state is not checked
            // here.
            if (node is TAuditFormPrintNode)
            {
                TBaseAppStorageUnit appStorageUnit = (node as TAuditFormPrintNode).AppStorageUnit;
                TMvFormItemMd mvFormItemMd = (node as TAuditFormPrintNode).MvFormItemMd;
                List<IAttachment> attachments = TAuditMvPrintout.GetAttachedFiles(appStorageUnit, mvFormItemMd, true);
                return attachments != null && attachments.Count > 0;
            }
            else
                return false;
        }

        private bool SelectedPrintoutsContainAttachments()
        {
            // The tree applies the node check through AnyNodeSatisfy, so the result is true as
            // soon as a node passes it.
            return printTree.AnyNodeSatisfy(IsNodeSelectedAndHasAttachments);
        }

        private bool GetUsePdfComponent()
        {
            // Because of short-circuiting, the attachment scan runs only when the printer name
            // lacks "pdf". The page-break option is checked last, so the scan also runs when page
            // breaks are off.
            return (IsPdfDriver() || SelectedPrintoutsContainAttachments()) && TOptions.GetInstance().GetIfPageBreaks();
        }

        private void PrintExecute()
        {
            PrintTreeHelper.PrintOrPreview(auditStorageUnit, printTree, false);
        }

        private void UnselectAllExecute()
        {
            printTree.UnSelectAll();
        }

        private void SelectAllExecute()
        {
            printTree.SelectAll(1);
        }

        #endregion

        private void HelpExecute()
        {
            // This is the help context key for this dialog.
            THelpSystem.ShowHelp("PrintOut_DLG");
        }

        /// <summary>
        /// The optional name is the entry to select after the list is rebuilt; empty selects the
        /// placeholder.
        /// </summary>
        private void FillSettingsList(string selected = "")
        {
            // The existing collection is cleared and refilled rather than replaced, so views bound
            // to it receive the collection change notifications.
            SettingsList.Clear();
            // Only the top level of the settings directory is scanned, and only the file names are
            // kept, so the same names work when a preset is loaded by concatenation. A folder not
            // made yet (a new installation) holds none.
            string[] files = Directory.Exists(saveSettingsDir) ? Directory.GetFiles(saveSettingsDir, "*" + settingsExtension, SearchOption.TopDirectoryOnly) : new string[0];
            foreach (string file in files)
                SettingsList.Add(Path.GetFileName(file));

            // This stays false when the folder is missing or holds no matching files.
            SettingsListHasData = SettingsList.Count > 0;

            // Going through the property rather than the field means a given name is loaded into
            // the tree at once.
            SettingsText = String.IsNullOrEmpty(selected) ? noSelectionText : selected;
        }


        #region Save and load Settings and Selections

        private void SaveSelectionsAndSettingsExecute()
        {
            if (printTree != null)
            {
                string answer = "";
                // Nothing happens if the input dialog is cancelled or the name is empty.
                if (InputTextDialog.Execute("Spara förinställning", "Namn på förval:", ref answer))
                {
                    if (!string.IsNullOrEmpty(answer))
                    {
                        // This creates the templates folder on first save; the call does nothing
                        // if the folder already exists.
                        Directory.CreateDirectory(saveSettingsDir);
                        printTree.SaveSelectionAndSettings(Path.Combine(saveSettingsDir, answer + settingsExtension));
                        // Rebuilding the list with the new file name selects it, which loads the
                        // just-saved preset back into the tree through SettingsText.
                        FillSettingsList(answer + settingsExtension);
                    }
                }
            }
        }

        #endregion

        private void SelectPrinterExecute()
        {
            // The manager's printer settings dialog runs first, and the name is read again
            // afterwards. Assigning it through the property updates bindings, and print-to-PDF
            // paths use the new printer.
            TReportGeneratorManager.GetInstance(auditStorageUnit.StorageUnit).DoShowPrinterSettingsDialogEvent();
            SelectedPrinter = TReportGeneratorManager.GetInstance(auditStorageUnit.StorageUnit).GetPrinterName();
        }
    }
}
