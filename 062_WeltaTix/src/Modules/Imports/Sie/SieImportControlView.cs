/*
 * Builds the view model for a dialog that lists errors found in an SIE import, sorting one error
 * list into seven tabs by the runtime type of each error. The constructor stores its inputs,
 * creates the print command and calls InitPages. InitPages runs each Split_ method to fill a
 * TabInfo with columns, texts and matching rows, then sets the button state and the selected tab,
 * and hides every tab when at most one has rows. Print checks which tabs have rows to pick a page
 * orientation, then previews or prints. ImportTest pairs a caption with a check that returns the
 * first error of one type, and Run wraps that outcome in a result view model.
 */
using DataModelTypes;
using DataProviderInterfaceUnit;
using CyveviaHelpers;
using AlreVia;
using ReportGeneratorManagerUnit;
using ReportTypesUnit;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.TextFormatting;
using WeltaTix.Commands;
using WeltaTix.ViewModel;

namespace WeltaTix.Modules.Imports.Sie
{
  /// <summary>
  /// Every TabInfo property here is assigned once, inside InitPages during construction, and the
  /// view model has no method that rebuilds the tabs when ErrorList changes.
  /// </summary>
  public class SieImportControlViewModel: ViewModelBase
  {
    /// <summary>
    /// When true, AdjustButtons hides the cancel button and captions the other button as a close
    /// action instead of an import action.
    /// </summary>
    bool cancelWhenError;
    /// <summary>
    /// Read only by SelectPreferrerdTab; None means the first tab that has rows is chosen.
    /// </summary>
    ISieImportControlServiceUnit.TSieImportControlTabIndex startTab;
    // the view binds the cancel button's visibility and the closing button's caption: properties, as bindings read no fields
    public bool CancelButtonVisible { get; set; }
    /// <summary>
    /// AdjustButtons sets this to true in both of its branches.
    /// </summary>
    public bool HelpButtonVisible;
    public string OkButtonCaption { get; set; }

    public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit { get; private set; }
    public List<ISieImportControlServiceUnit.TSieImportError> ErrorList { get; private set; }
    public string Title { get; private set; }
    public string FileName { get; private set; }
    public TabInfo SieOpeningTestInfo { get; private set; }
    public TabInfo SieClosingTestInfo { get; private set; }
    public TabInfo SieFileYearTestInfo { get; private set; }
    public TabInfo SieKTYPInfo { get; private set; }
    public TabInfo DuplicatedVouchersInfo { get; private set; }
    public TabInfo IncorrectBalanceInfo { get; private set; }
    public TabInfo SieFileJournalEntryNotBalancedTestInfo { get; private set; }
    public ICommand PrintCommand { get; private set; }
    /// <summary>
    /// Index of the tab to show, 0 through 6 in the same order as the seven TabInfo properties
    /// above. It stays at its default of 0 when no branch in SelectPreferrerdTab matches.
    /// </summary>
    public int Selected { get; set; }

    public SieImportControlViewModel(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit,
                                     List<ISieImportControlServiceUnit.TSieImportError> errorList,
                                     string fileName,
                                     bool cancelWhenError,
                                     ISieImportControlServiceUnit.TSieImportControlTabIndex startTab)
    {
      Title= Properties.Resources.SieImportControlView_Title;
      AppStorageUnit= appStorageUnit;
      ErrorList = errorList;
      FileName = fileName;
      this.cancelWhenError= cancelWhenError;
      this.startTab= startTab;
      
      // CanPrintCommand always returns true, so the command is always enabled, and executing it
      // opens a preview rather than printing directly.
      this.PrintCommand = new DelegateCommand(new Action(this.PrintCommandExecute), new Func<bool>(this.CanPrintCommand));

      // Must come after the fields are assigned, because the Split_ methods format FileName into
      // headers and SelectPreferrerdTab reads startTab.
      InitPages();
    }

    /// <summary>
    /// Maps a tab's visibility to 1 or 0 so InitPages can count visible tabs by adding the results.
    /// </summary>
    int VisibleOne(TabInfo TabInfo)
    {
      return (TabInfo.Visible ? 1 : 0);
    }

    void InitPages()
    {
      // Each Split_ method scans the whole list on its own, so an error appears in every tab whose
      // type test it passes, and an error matching none of the seven types is shown nowhere.
      Split_SieOpeningTest(ErrorList);
      Split_SieClosingTest(ErrorList);
      Split_SieFileYearTest(ErrorList);
      Split_SieKTYP(ErrorList);
      Split_DuplicatedVouchers(ErrorList);
      Split_IncorrectBalance(ErrorList);
      Split_SieFileJournalEntryNotBalanced(ErrorList);

      // Both calls must follow the Split_ calls, since SelectPreferrerdTab reads the Visible flag
      // that each Split_ method sets.
      AdjustButtons();
      SelectPreferrerdTab();

      // With zero or one tab holding rows, every tab is hidden. For example, errors that are all
      // DuplicateJournalEntryError give a sum of 1, so that tab is hidden too. Selected keeps the
      // index chosen above, and the Source lists are left filled, so Print still sees the rows.
      if ((VisibleOne(SieOpeningTestInfo) + VisibleOne(SieClosingTestInfo) + VisibleOne(SieFileYearTestInfo) + VisibleOne(SieKTYPInfo) + VisibleOne(DuplicatedVouchersInfo) + VisibleOne(IncorrectBalanceInfo) + VisibleOne(SieFileJournalEntryNotBalancedTestInfo)) <= 1)
      {
        SieOpeningTestInfo.Visible= false;
        SieClosingTestInfo.Visible= false;
        SieFileYearTestInfo.Visible= false;
        SieKTYPInfo.Visible= false;
        DuplicatedVouchersInfo.Visible= false;
        IncorrectBalanceInfo.Visible= false;
        SieFileJournalEntryNotBalancedTestInfo.Visible= false;
      }
    }

    void AdjustButtons()
    {
      // For example, cancelWhenError true gives one button with the close caption, while false
      // shows cancel plus a button with the import caption.
      if (cancelWhenError)
      {
        CancelButtonVisible= false;
        OkButtonCaption= Properties.Resources.SieImportControlView_Close;
      }
      else
      {
        CancelButtonVisible= true;
        OkButtonCaption= Properties.Resources.SieImportControlView_Import;
      }
      HelpButtonVisible= true;
    }

    void SelectPreferrerdTab()
    {
      // A requested start tab is honoured only if that tab has rows. For example, Tab3 with no
      // SieDiffAccountError in the list matches no branch and leaves Selected unchanged.
      if (startTab != ISieImportControlServiceUnit.TSieImportControlTabIndex.None)
      {
        if ((startTab == ISieImportControlServiceUnit.TSieImportControlTabIndex.Tab1) && SieOpeningTestInfo.Visible)
          Selected= 0;
        else if ((startTab == ISieImportControlServiceUnit.TSieImportControlTabIndex.Tab2) && SieClosingTestInfo.Visible)
          Selected= 1;
        else if ((startTab == ISieImportControlServiceUnit.TSieImportControlTabIndex.Tab3) && SieFileYearTestInfo.Visible)
          Selected= 2;
        else if ((startTab == ISieImportControlServiceUnit.TSieImportControlTabIndex.Tab4) && SieKTYPInfo.Visible)
          Selected= 3;
        else if ((startTab == ISieImportControlServiceUnit.TSieImportControlTabIndex.Tab5) && DuplicatedVouchersInfo.Visible)
          Selected= 4;
        else if ((startTab == ISieImportControlServiceUnit.TSieImportControlTabIndex.Tab6) && IncorrectBalanceInfo.Visible)
          Selected= 5;
        else if ((startTab == ISieImportControlServiceUnit.TSieImportControlTabIndex.Tab7) && SieFileJournalEntryNotBalancedTestInfo.Visible)
          Selected= 6;
      }
      else
      {
        // Without a requested tab, the first tab with rows wins, checked in property order.
        if (SieOpeningTestInfo.Visible)
          Selected= 0;
        else if (SieClosingTestInfo.Visible)
          Selected= 1;
        else if (SieFileYearTestInfo.Visible)
          Selected= 2;
        else if (SieKTYPInfo.Visible)
          Selected= 3;
        else if (DuplicatedVouchersInfo.Visible)
          Selected= 4;
        else if (IncorrectBalanceInfo.Visible)
          Selected= 5;
        else if (SieFileJournalEntryNotBalancedTestInfo.Visible)
          Selected= 6;
      }
    }
    
    /// <summary>
    /// Fills the opening test tab with five columns and every SieOpeningDiffFinacialYearError from
    /// the list.
    /// </summary>
    void Split_SieOpeningTest(List<ISieImportControlServiceUnit.TSieImportError> errorList)
    {
      TabInfo TabInfo= new TabInfo();
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnAccountNo,      55,  Borland.Vcl.TAlignment.taLeftJustify, 15));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnAccountName,    200,  Borland.Vcl.TAlignment.taLeftJustify, 50));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnCbInAccountManager, 220, Borland.Vcl.TAlignment.taRightJustify, 67));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnObInFile,          220, Borland.Vcl.TAlignment.taRightJustify, 67));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnDeviation,         180, Borland.Vcl.TAlignment.taRightJustify, 40));
      
      TabInfo.TabCaption= Properties.Resources.SieImportControlView_SieOpeningTest_TabCaption;
      TabInfo.Header= string.Format(Properties.Resources.SieImportControlView_SieOpeningTest_Header, FileName);
      TabInfo.Description= Properties.Resources.SieImportControlView_SieOpeningTest_Description;

      // Ensures the balance dates are appended to the column captions once, not once per matching
      // error.
      bool firstTime= true;
      foreach (ISieImportControlServiceUnit.TSieImportError SieImportError in errorList)
      {
        if (SieImportError is SieOpeningDiffFinacialYearError)
        {
          // Sätt kolumnens rubrik en gång
          if (firstTime)
          {
            SieOpeningDiffFinacialYearError e= (SieImportError as SieOpeningDiffFinacialYearError);
            // Indexes 2 and 3 are the third and fourth columns added above, so reordering the Add
            // calls changes which captions get the dates. The dates come from the first matching
            // error only, and dates on later errors are never read.
            TabInfo.Columns[2].Caption= TabInfo.Columns[2].Caption + " " + e.ClosingBalanceDate;
            TabInfo.Columns[3].Caption= TabInfo.Columns[3].Caption + " " + e.OpeningBalanceDate;
            firstTime= false;
          }
          TabInfo.Source.Add(SieImportError);                     
        }
      }

      // True exactly when at least one error of this type was found. InitPages and
      // SelectPreferrerdTab rely on this flag.
      TabInfo.Visible= (TabInfo.Source.Count > 0);
      SieOpeningTestInfo= TabInfo;
    }

    /// <summary>
    /// Follows the same pattern as the opening test, but for SieClosingDiffFinacialYearError. The
    /// first matching error supplies the dates shown in the two balance captions.
    /// </summary>
    void Split_SieClosingTest(List<ISieImportControlServiceUnit.TSieImportError> errorList)
    {
      TabInfo TabInfo= new TabInfo();
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnAccountNo,   55,  Borland.Vcl.TAlignment.taLeftJustify, 15));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnAccountName,200,  Borland.Vcl.TAlignment.taLeftJustify, 50));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnCbInFile,   220, Borland.Vcl.TAlignment.taRightJustify, 67));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnObInAccountsBalance, 220, Borland.Vcl.TAlignment.taRightJustify, 67));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnDeviation, 180, Borland.Vcl.TAlignment.taRightJustify, 40));

      TabInfo.TabCaption= Properties.Resources.SieImportControlView_SieClosingTest_TabCaption;
      TabInfo.Header= string.Format(Properties.Resources.SieImportControlView_SieClosingTest_Header, FileName);
      TabInfo.Description= Properties.Resources.SieImportControlView_SieClosingTest_Description;

      bool firstTime= true;
      foreach (ISieImportControlServiceUnit.TSieImportError SieImportError in errorList)
      {
        if (SieImportError is SieClosingDiffFinacialYearError)
        {
          // Sätt kolumnens rubrik en gång
          if (firstTime)
          {
            SieClosingDiffFinacialYearError e= (SieImportError as SieClosingDiffFinacialYearError);
            TabInfo.Columns[2].Caption= TabInfo.Columns[2].Caption + " " + e.ClosingBalanceDate; // From SIE file
            TabInfo.Columns[3].Caption= TabInfo.Columns[3].Caption + " " + e.OpeningBalanceDate; // From Account manager
            firstTime= false;
          }
          TabInfo.Source.Add(SieImportError);                     
        }
      }

      TabInfo.Visible= (TabInfo.Source.Count > 0);
      SieClosingTestInfo= TabInfo;
    }

    /// <summary>
    /// Six fixed columns with no captions derived from the data. Collects every
    /// SieDiffAccountError.
    /// </summary>
    void Split_SieFileYearTest(List<ISieImportControlServiceUnit.TSieImportError> errorList)
    {
      TabInfo TabInfo= new TabInfo();
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnAccountNo, 55, Borland.Vcl.TAlignment.taLeftJustify, 15));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnAccountName, 200, Borland.Vcl.TAlignment.taLeftJustify, 60));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnFinancialYearCB_OB, 150, Borland.Vcl.TAlignment.taLeftJustify, 25));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnCbPrevYear, 150, Borland.Vcl.TAlignment.taRightJustify, 50));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnObCurrentYear, 150, Borland.Vcl.TAlignment.taRightJustify, 50));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnDeviation, 150, Borland.Vcl.TAlignment.taRightJustify, 50));

      TabInfo.TabCaption= Properties.Resources.SieImportControlView_SieFileYear_TabCaption;
      TabInfo.Header= string.Format(Properties.Resources.SieImportControlView_SieFileYear_Header, FileName);
      TabInfo.Description= Properties.Resources.SieImportControlView_SieFileYear_Description;

      foreach (ISieImportControlServiceUnit.TSieImportError SieImportError in errorList)
      {
        if (SieImportError is SieDiffAccountError)
          TabInfo.Source.Add(SieImportError);
      }

      TabInfo.Visible= (TabInfo.Source.Count > 0);
      SieFileYearTestInfo= TabInfo;
    }

    /// <summary>
    /// Three columns, collecting every SieAccountKTYPError.
    /// </summary>
    void Split_SieKTYP(List<ISieImportControlServiceUnit.TSieImportError> errorList)
    {
      TabInfo TabInfo= new TabInfo();
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnAccountNo, 55, Borland.Vcl.TAlignment.taLeftJustify, 15));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnAccountName, 200, Borland.Vcl.TAlignment.taLeftJustify, 60));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnAccountType, 180, Borland.Vcl.TAlignment.taLeftJustify, 50));
      
      TabInfo.TabCaption= Properties.Resources.SieImportControlView_SieKTYP_TabCaption;
      TabInfo.Header= string.Format(Properties.Resources.SieImportControlView_SieKTYP_Header, FileName);
      TabInfo.Description= Properties.Resources.SieImportControlView_SieKTYP_Description;

      foreach (ISieImportControlServiceUnit.TSieImportError SieImportError in errorList)
        if (SieImportError is SieAccountKTYPError)
          TabInfo.Source.Add(SieImportError);

      TabInfo.Visible= (TabInfo.Source.Count > 0);
      SieKTYPInfo= TabInfo;
    }

    /// <summary>
    /// Unlike the other tabs, this one sets no Header or Description, so both stay at their default
    /// null.
    /// </summary>
    void Split_DuplicatedVouchers(List<ISieImportControlServiceUnit.TSieImportError> errorList)
    {
      TabInfo TabInfo= new TabInfo();
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnVoucher, 70, Borland.Vcl.TAlignment.taLeftJustify, 30));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnDate, 80, Borland.Vcl.TAlignment.taLeftJustify, 30));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnText, 300, Borland.Vcl.TAlignment.taLeftJustify, 150));

      TabInfo.TabCaption= Properties.Resources.SieImportControlView_DuplicatedVouchers_TabCaption;

      foreach (ISieImportControlServiceUnit.TSieImportError SieImportError in errorList)
        if (SieImportError is DuplicateJournalEntryError)
          TabInfo.Source.Add(SieImportError);
      
      TabInfo.Visible= (TabInfo.Source.Count > 0);
      DuplicatedVouchersInfo= TabInfo;
    }

    /// <summary>
    /// A single wide column, collecting every SieBalanceImportError.
    /// </summary>
    void Split_IncorrectBalance(List<ISieImportControlServiceUnit.TSieImportError> errorList)
    {
      TabInfo TabInfo= new TabInfo();
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnChecksum, 570, Borland.Vcl.TAlignment.taLeftJustify, 30));

      TabInfo.TabCaption= Properties.Resources.SieImportControlView_IncorrectBalance_TabCaption;
      TabInfo.Header= string.Format(Properties.Resources.SieImportControlView_IncorrectBalance_Header, FileName);
      TabInfo.Description= Properties.Resources.SieImportControlView_IncorrectBalance_Description;

      // TabInfo defaults PrintRows to true, and this tab is the only one that sets it to false.
      TabInfo.PrintRows= false;
      foreach (ISieImportControlServiceUnit.TSieImportError SieImportError in errorList)
      {
        if (SieImportError is SieBalanceImportError)
        {
          TabInfo.Source.Add(SieImportError);
        }
      }
      
      TabInfo.Visible= (TabInfo.Source.Count > 0);
      IncorrectBalanceInfo= TabInfo;
    }

    /// <summary>
    /// Four columns, collecting every JournalEntryNotBalancedError.
    /// </summary>
    void Split_SieFileJournalEntryNotBalanced(List<ISieImportControlServiceUnit.TSieImportError> errorList)
    {
      TabInfo TabInfo= new TabInfo();
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnJournalEntry, 300, Borland.Vcl.TAlignment.taLeftJustify, 80));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnSumDebet, 80, Borland.Vcl.TAlignment.taRightJustify, 30));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnSumCredit, 80, Borland.Vcl.TAlignment.taRightJustify, 30));
      TabInfo.Columns.Add(new ColumnInfo(Properties.Resources.SieImportControlView_ColumnDiff, 80, Borland.Vcl.TAlignment.taRightJustify, 30));

      TabInfo.TabCaption= Properties.Resources.SieImportControlView_JournalEntryNotBalanced_TabCaption;
      TabInfo.Header= string.Format(Properties.Resources.SieImportControlView_JournalEntryNotBalanced_Header, FileName);
      TabInfo.Description= Properties.Resources.SieImportControlView_JournalEntryNotBalanced_Description;

      foreach (ISieImportControlServiceUnit.TSieImportError SieImportError in errorList)
        if (SieImportError is JournalEntryNotBalancedError)
          TabInfo.Source.Add(SieImportError);
      
      TabInfo.Visible= (TabInfo.Source.Count > 0);
      SieFileJournalEntryNotBalancedTestInfo= TabInfo;
    }
    
    private bool CanPrintCommand()
    {
      return true;
    }
    
    /// <summary>
    /// The command always takes the preview path with the default count of one.
    /// </summary>
    private void PrintCommandExecute()
    {
      Print(true);
    }

    int PrintableAreaWidth(SieImportTestsReport reportObj)
    {
      return (int)Math.Truncate(ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().PrinterDevice.PrinterPaperSizeMM.X -
                                                 (reportObj.LeftMargin("", reportObj.CurrentPage) + reportObj.RightMargin("", reportObj.CurrentPage)));
    }

    /// <summary>
    /// Builds a report over this view model, picks the page orientation from which tabs have rows,
    /// then hands the report to the report generator singleton to preview or print.
    /// </summary>
    void Print(bool preview, int noOfPrintOuts = 1)
    {
      // AppStorageUnit must be a TAuditStorageUnit. With any other type the as cast yields null,
      // and the GetDataProvider call throws a NullReferenceException.
      IDataProvider dataProvider= (AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).GetDataProvider();
      // The report receives this view model, so it reads the same TabInfo objects the dialog
      // shows.
      SieImportTestsReport reportObj= new SieImportTestsReport(dataProvider, Title, this, AppStorageUnit);

      // Kolla om vi har någon badr data
      if ((SieOpeningTestInfo.Source.Count > 0) || (SieClosingTestInfo.Source.Count > 0) || (SieFileYearTestInfo.Source.Count > 0))
      {
        // Landskapsutskrift
        reportObj.DefaultPageOrientation= Borland.Vcl.TPrinterOrientation.poLandscape;
        // The 10.0 margins are set only for landscape pages, so portrait output keeps the report's
        // own defaults.
        reportObj.DefaultUserLeftMargin= 10.0;
        reportObj.DefaultUserTopMargin= 10.0;
        reportObj.DefaultUserRightMargin= 10.0;
        reportObj.DefaultUserBottomMargin= 10.0;
        // Both the report's default orientation and the shared printer device are set, so the two
        // stay in agreement.
        ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().PrinterDevice.SetPaperOrientation(Borland.Vcl.TPrinterOrientation.poLandscape);
      }
      else
      {
        // Porträttutskrift
        reportObj.DefaultPageOrientation= Borland.Vcl.TPrinterOrientation.poPortrait;
        ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().PrinterDevice.SetPaperOrientation(Borland.Vcl.TPrinterOrientation.poPortrait);
      }

      // Print passes null as its second argument.
      if (preview)
        TReportGeneratorManager.GetInstance().Preview(reportObj);
      else
        TReportGeneratorManager.GetInstance().Print(reportObj, null);
    }
  }

  /// <summary>
  /// Holds one tab's column layout, texts, rows and flags. Each Split_ method builds it and reads
  /// it back to set Visible.
  /// </summary>
  public class TabInfo
  {
    /// <summary>
    /// Creates empty lists so Split_ methods can add columns and rows at once. Visible starts false
    /// until a Split_ method sets it.
    /// </summary>
    public TabInfo()
    {
      Columns= new List<ColumnInfo>();
      Source= new List<ISieImportControlServiceUnit.TSieImportError>();
      // On by default, and only the incorrect-balance tab turns it off.
      PrintRows= true;
    }

    public string TabCaption { get; set; }
    public string Header { get; set; }
    public string Description { get; set; }
    public bool PrintRows { get; set; }
    public List<ColumnInfo> Columns { get; private set; }
    /// <summary>
    /// The setter is private, but the list itself can be changed, and the Split_ methods fill it
    /// through Add.
    /// </summary>
    public List<ISieImportControlServiceUnit.TSieImportError> Source { get; private set; }
    public bool Visible { get; set; }
  }

  /// <summary>
  /// A named check over an import's error list. Each check returns the first error of one type as
  /// its trace, or null when none exists.
  /// </summary>
  public class ImportTest
  {
      /// <summary>
      /// Must stay above DefaultTests, because static initializers run in textual order. If
      /// DefaultTests came first, it would wrap a null list, and the ReadOnlyCollection constructor
      /// would throw ArgumentNullException.
      /// </summary>
      private static readonly List<ImportTest> defaultTests = new List<ImportTest>
            {
                new ImportTest(Properties.Resources.Test3_Caption, Properties.Resources.Test3_Info,
                    errs =>
                    {
                        // A null list is treated like an empty one: no trace, so Run reports the
                        // test as passed.
                        if (errs == null)
                            return null;
                        // Stops at the first SieDiffAccountError found, so later errors of that
                        // type are never returned.
                        foreach (var e in errs)
                            if (e is SieDiffAccountError)
                                return e;
                        return null;
                    }),
                new ImportTest(Properties.Resources.Test4_Caption, Properties.Resources.Test4_Info,
                    errs =>
                    {
                        if (errs == null)
                            return null;
                        // Checks for the same type that feeds the KTYP tab of the dialog.
                        foreach (var e in errs)
                            if (e is SieAccountKTYPError)
                                return e;
                        return null;
                    }),
                new ImportTest(Properties.Resources.Test6_Caption, Properties.Resources.Test6_Info,
                    errs =>
                    {
                        if (errs == null)
                            return null;
                        // Checks for the same type that feeds the incorrect-balance tab.
                        foreach (var e in errs)
                            if (e is SieBalanceImportError)
                                return e;
                        return null;
                    }),
                new ImportTest(Properties.Resources.Test7_Caption, Properties.Resources.Test7_Info,
                    errs =>
                    {
                        if (errs == null)
                            return null;
                        // Checks for the same type that feeds the unbalanced journal entry tab.
                        foreach (var e in errs)
                            if (e is JournalEntryNotBalancedError)
                                return e;
                        return null;
                    })
            };
      /// <summary>
      /// Wraps the private list, so callers cannot add or remove tests through this property.
      /// </summary>
      public static ReadOnlyCollection<ImportTest> DefaultTests { get; private set; } = new ReadOnlyCollection<ImportTest>(defaultTests);

      public string Name { get; private set; }
      public string Info { get; private set; }
      /// <summary>
      /// Returns a trace object or null
      /// </summary>
      public delegate object ImportTestBody(List<ISieImportControlServiceUnit.TSieImportError> errors);
      /// <summary>
      /// Any method matching ImportTestBody can be supplied, so checks beyond the four defaults can
      /// be built with the public constructor.
      /// </summary>
      public ImportTestBody Body { get; private set; }

      public ImportTest(string name, string info, ImportTestBody body)
      {
          Name = name;
          Info = info;
          Body = body;
      }

      /// <summary>
      /// Passes trace == null as the pass flag, together with the trace itself. For example, a list
      /// holding one SieAccountKTYPError makes the second default test return that error, giving
      /// false and the error as trace. An empty or null list gives true and null.
      /// </summary>
      public ImportTestResultViewModel Run(AuditStorageUnit.TAuditStorageUnit auditStorageUnit, List<ISieImportControlServiceUnit.TSieImportError> errors)
      {
          var trace = Body(errors);
          return new ImportTestResultViewModel(auditStorageUnit, this,
              trace == null, trace);
      }
  }
}
