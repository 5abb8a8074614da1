/*
 * Provides print-tree nodes for field notes. A TFieldNoteMainPrintNode holds a
 * compact/one-per-page setting, which is loaded from the settings store when the node is created
 * and saved when its dialog is confirmed. In compact mode, its Print gathers the notes of child
 * nodes that have at least one copy, prints them together in one compact report, and then calls
 * the base Print. Each TFieldNotePrintNode runs the base Print and then returns if its parent main
 * node is in compact mode. Otherwise it prints its own note as a separate TFieldNotesPrint report.
 */
using Borland.Vcl;
using System;
using System.ComponentModel;

namespace FieldNotesPrintNodeUnit
{
  internal class TFieldNoteMainPrintNode : PrintTreeUnit.TPrintNode
  {
    /// <summary>
    /// The node owns Settings and ListOfFieldNotes, and both are freed in Destroy.
    /// </summary>
    internal FieldNotesPrintOptionsDlgUnit.TFieldNoteMainPrintSettings Settings;
    internal FieldNoteListUnit.TFieldNoteList ListOfFieldNotes;
    internal FieldNotesTypes.TPrintFieldNoteHeader FPrintFieldNoteHeaderEvent;
    internal PelviZo.TMEPStorageUnit FStorageUnit;

    /// <summary>
    /// FSettingsString shows the current mode. It is set at construction and again after the dialog
    /// is confirmed.
    /// </summary>
    internal void SetSettingsString()
    {
      this.FSettingsString = "";
      if (this.Settings.CompactPrintOut)
        this.FSettingsString = Borland.Delphi.Units.System.GetResourceString(typeof (FieldNotesStrings.Units.FieldNotesStrings), "FieldNotesStrings:PrntCompactStr");
      else
        this.FSettingsString = Borland.Delphi.Units.System.GetResourceString(typeof (FieldNotesStrings.Units.FieldNotesStrings), "FieldNotesStrings:PrntSingleStr");
    }

    internal void PrintFieldNoteCompact(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, FieldNoteListUnit.TFieldNoteList FieldNotes, bool DoPreview)
    {
      // With zero or fewer copies, no report is built. A preview is shown once whatever the count;
      // printing sends the same report object once per copy, so a count of 3 makes three Print
      // calls.
      if (this.NumberOfPrintOuts <= 0)
        return;
      ReportGeneratorManagerUnit.TReportGeneratorManager generatorManager = ReportGeneratorManager;
      DataProviderInterfaceUnit.IDataProvider dataProvider = new DataProviderUnit.TDataProvider();
      FieldNotePrintUnit.TFieldNotesPrintCompact notesPrintCompact = new FieldNotePrintUnit.TFieldNotesPrintCompact(this.FStorageUnit, dataProvider, FieldNotes, this.FPrintFieldNoteHeaderEvent);
      if (DoPreview)
      {
        generatorManager.Preview((ReportTypesUnit.IRendableReportData) notesPrintCompact);
      }
      else
      {
        int printOutCount = this.NumberOfPrintOuts;
        for (int copy = 1; copy <= printOutCount; ++copy)
          generatorManager.Print((ReportTypesUnit.IRendableReportData) notesPrintCompact, (Type) null);
      }
    }

    public TFieldNoteMainPrintNode(PelviZo.TMEPStorageUnit aStorageUnit, string aCaption, bool aIsHeadline, int aNumberOfPrintOuts, FieldNotesTypes.TPrintFieldNoteHeader aPrintFieldNoteHeaderEvent)
      : base(aCaption, aIsHeadline, aNumberOfPrintOuts)
    {
      this.FStorageUnit = aStorageUnit;
      this.Settings = new FieldNotesPrintOptionsDlgUnit.TFieldNoteMainPrintSettings();
      this.Settings.ReadFromRegistry();
      // The list only collects notes. Its Save and CreateShowOptions overrides throw.
      this.ListOfFieldNotes = (FieldNoteListUnit.TFieldNoteList) new TDummyFieldNoteList();
      this.SetSettingsString();
      this.FPrintFieldNoteHeaderEvent = aPrintFieldNoteHeaderEvent;
    }

    public override void Destroy()
    {
      // The guard stops Settings and the list from being freed twice.
      if (this.Disposed_)
        return;
      this.Settings.Free();
      this.ListOfFieldNotes.Free();
      base.Destroy();
      this.Disposed_ = true;
    }

    public override bool HasSettingsDialog()
    {
      return true;
    }

    public override bool OpenSettingsDialog()
    {
      bool optionsDlg = FieldNotesPrintOptionsDlgUnit.TFieldnotesPrintOptionsForm.ShowDlg(this.Settings);
      // Only a confirmed dialog refreshes the summary text and writes the setting back.
      if (optionsDlg)
      {
        this.SetSettingsString();
        this.Settings.WriteToRegistry();
      }
      return optionsDlg;
    }

    public override void Print(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, bool aPreview)
    {
      if (this.Settings.CompactPrintOut)
      {
        // The list is cleared first, so notes from an earlier print are not gathered twice.
        this.ListOfFieldNotes.Clear();
        int count = this.Count;
        for (int index = 0; index < count; ++index)
        {
          // A child adds its note only when it has at least one copy.
          if ((this.get_Items(index) as PrintTreeUnit.TPrintNode).NumberOfPrintOuts > 0)
            this.ListOfFieldNotes.Add((this.get_Items(index) as FieldNotesPrintNodeUnit.TFieldNotePrintNode).FieldNote);
        }
        if (this.ListOfFieldNotes.Count > 0)
        {
          // If notes were gathered but the main node has 0 copies, the count is raised to 1.
          // Without this, PrintFieldNoteCompact would return without printing anything.
          if (this.NumberOfPrintOuts == 0)
            this.NumberOfPrintOuts = 1;
          this.PrintFieldNoteCompact(ReportGeneratorManager, this.ListOfFieldNotes, aPreview);
        }
      }
      // The base Print runs in both modes.
      base.Print(ReportGeneratorManager, aPreview);
    }
  }

  internal class TDummyFieldNoteList : FieldNoteListUnit.TFieldNoteList
  {
    public override void Save()
    {
      throw new Exception("TDummyFieldNoteList.Save: This should not be called.");
    }

    public override FieldNoteShowOptionsUnit.TFieldNoteShowOptions CreateShowOptions(FieldNoteUnit.IFieldNote FieldNote, FieldNoteUnit.TPrintFieldNote PrintFieldNote, FieldNotesTypes.TPrintFieldNoteHeader OnPrintFieldNoteHeader)
    {
      throw new Exception("TDummyFieldNoteList.CreateShowOptions: This should not be called.");
    }
  }

  internal class TFieldNotePrintNode : PrintTreeUnit.TPrintNode
  {
    /// <summary>
    /// This id is assigned to PrintNodeId in the constructor.
    /// </summary>
    internal const string cFieldNotePrintNode = "FN";
    internal FieldNoteUnit.IFieldNote FFieldNote;
    internal PelviZo.TMEPStorageUnit FStorageUnit;
    internal FieldNotesTypes.TPrintFieldNoteHeader FPrintFieldNoteHeaderEvent;

    internal void PrintFieldNote(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, FieldNoteUnit.IFieldNote FieldNote, bool DoPreview)
    {
      // As in the compact path, zero or fewer copies prints nothing, a preview is shown once, and
      // printing repeats once per copy.
      if (this.NumberOfPrintOuts <= 0)
        return;
      ReportGeneratorManagerUnit.TReportGeneratorManager generatorManager = ReportGeneratorManager;
      DataProviderInterfaceUnit.IDataProvider dataProvider = new DataProviderUnit.TDataProvider();
      FieldNotePrintUnit.TFieldNotesPrint fieldNotesPrint = new FieldNotePrintUnit.TFieldNotesPrint(this.FStorageUnit, dataProvider, FieldNote, this.FPrintFieldNoteHeaderEvent);
      if (DoPreview)
      {
        generatorManager.Preview((ReportTypesUnit.IRendableReportData) fieldNotesPrint);
      }
      else
      {
        int printOutCount = this.NumberOfPrintOuts;
        for (int copy = 1; copy <= printOutCount; ++copy)
          generatorManager.Print((ReportTypesUnit.IRendableReportData) fieldNotesPrint, (Type) null);
      }
    }

    /// <summary>
    /// The constructor does not set the note. FieldNote must be assigned before Print is called.
    /// </summary>
    public TFieldNotePrintNode(PelviZo.TMEPStorageUnit aStorageUnit, string aCaption, bool aIsHeadline, FieldNotesTypes.TPrintFieldNoteHeader aPrintFieldNoteHeaderEvent)
      : base(aCaption, aIsHeadline)
    {
      this.FStorageUnit = aStorageUnit;
      this.FPrintFieldNoteHeaderEvent = aPrintFieldNoteHeaderEvent;
      this.PrintNodeId = "FN";
    }

    public override void Print(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, bool aPreview)
    {
      base.Print(ReportGeneratorManager, aPreview);
      // When the parent is not a main node, the cast gives null and the note is printed on its
      // own.
      FieldNotesPrintNodeUnit.TFieldNoteMainPrintNode mainNode = (object) this.ParentNode as FieldNotesPrintNodeUnit.TFieldNoteMainPrintNode;
      if (mainNode != null && mainNode.Settings.CompactPrintOut)
        return;
      if (this.NumberOfPrintOuts > 0)
        this.PrintFieldNote(ReportGeneratorManager, this.FFieldNote, aPreview);
    }

    [Browsable(false)]
    public FieldNoteUnit.IFieldNote FieldNote
    {
      get
      {
        return this.FFieldNote;
      }
      set
      {
        this.FFieldNote = value;
      }
    }
  }
}
