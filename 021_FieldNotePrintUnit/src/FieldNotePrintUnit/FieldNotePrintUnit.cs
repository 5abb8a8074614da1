/*
 * Prints one field note as a report. TFieldNotesPrint joins the note's geographic title and title
 * with two spaces to name the report, and keeps the note, the storage unit and a page-header
 * callback. TFieldNotesPrintBase holds that storage unit and callback. Body runs the base body and
 * then PrintContentsOfFieldNote, which prints the title, then a calculations table of amounts with
 * a total, then an optional annotations section. Header runs the base header first and then passes
 * each page number to the callback, if one is set.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace FieldNotePrintUnit
{
  [Borland.Delphi.TUnitName("FieldNotePrintUnit")]
  public class TFieldNotesPrint : TFieldNotesPrintBase
  {
    internal FieldNoteUnit.IFieldNote FFieldNote;
    /// <summary>
    /// FieldNote is read while the base constructor call is built, before any field is assigned, so
    /// a null note throws here. The report generator manager is looked up from the storage unit.
    /// </summary>
    public TFieldNotesPrint(PelviZo.TMEPStorageUnit aStorageUnit, DataProviderInterfaceUnit.IDataProvider DataProvider, FieldNoteUnit.IFieldNote FieldNote, FieldNotesTypes.TPrintFieldNoteHeader aPrintFieldNoteHeaderEvent)
      : base(ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance((object)aStorageUnit), DataProvider, FieldNote.GeographicTitle + "  " + FieldNote.Title)
    {
      this.FStorageUnit = aStorageUnit;
      this.FFieldNote = FieldNote;
      this.FOnPrintHeader = aPrintFieldNoteHeaderEvent;
    }

    public override void Destroy()
    {
      // Disposed_ makes a second Destroy call return early, so base.Destroy runs at most once.
      if (((RendableReportUnit.TRendableReport) this).Disposed_)
        return;
      base.Destroy();
      ((RendableReportUnit.TRendableReport) this).Disposed_ = true;
    }

    public override void Body()
    {
      // The base body is emitted first, so the note's contents always follow it on the page.
      base.Body();
      this.PrintContentsOfFieldNote(this.FFieldNote);
    }
  }

  [Borland.Delphi.TUnitName("FieldNotePrintUnit")]
  public class TFieldNotesPrintBase : AlreVia.TCyveviaReport
  {
    internal PelviZo.TMEPStorageUnit FStorageUnit;
    protected internal FieldNotesTypes.TPrintFieldNoteHeader FOnPrintHeader;

    protected internal void PrintContentsOfFieldNote(FieldNoteUnit.IFieldNote FieldNote)
    {
      // The title is printed in bold and wraps between the left edge and the right margin.
      this.LongTextPrint(FieldNote.Title, 0.0, (double) this.GlueToRightMargin(), "BM");
      this.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
      TFieldNotesPrintBase.PrintCalculations(this, FieldNote);
      // A null or empty comment ends the note after the calculations, with no annotations heading.
      if (string.IsNullOrEmpty(FieldNote.Comment))
        return;
      this.TextPrint(Borland.Delphi.Units.System.GetResourceString(typeof (FieldNotesStrings.Units.FieldNotesStrings), "FieldNotesStrings:PrntAnnotationsStr"), 0.0, "BS", ReportTypesUnit.TTabAlignment.taLeft);
      this.NewRow();
      this.LongTextPrint(FieldNote.Comment, 0.0, (double) this.GlueToRightMargin(), "NS");
      this.NewRow();
    }

    public override void Header(int aPage)
    {
      base.Header(aPage);
      // When no callback is set, the page header is only what the base header printed.
      FieldNotesTypes.TPrintFieldNoteHeader fieldNoteHeader = this.FOnPrintHeader;
      if (fieldNoteHeader == null)
        return;
      fieldNoteHeader((object) this, aPage);
    }

    private static void PrintCalculations([In] TFieldNotesPrintBase Self, [In] FieldNoteUnit.IFieldNote FieldNote)
    {
      // The formatter shows exactly two decimals and is freed in the finally block, even when the
      // overflow check throws.
      FormatListUnit.TFormatFloat formatFloat = new FormatListUnit.TFormatFloat("");
      try
      {
        formatFloat.MaxDec = (short) 2;
        formatFloat.MinDec = (short) 2;
        formatFloat.ShowThousandOptions = CyveviaFormattingUnit.TShowThousandOptions.SP;
        double total = 0.0;
        int itemsCount = FieldNote.ItemsCount;
        // The calculations heading and the text/amount column captions print only when the note
        // has items.
        if (itemsCount > 0)
        {
          Self.TextPrint(Borland.Delphi.Units.System.GetResourceString(typeof (FieldNotesStrings.Units.FieldNotesStrings), "FieldNotesStrings:PrntHeaderCalculationsStr"), 0.0, "BS", ReportTypesUnit.TTabAlignment.taLeft);
          Self.NewRow(ReportTypesUnit.TRowSpacing.rsCompressed);
          Self.TextPrint(Borland.Delphi.Units.System.GetResourceString(typeof (FieldNotesStrings.Units.FieldNotesStrings), "FieldNotesStrings:PrntHeaderTextStr"), 0.0, "NS", ReportTypesUnit.TTabAlignment.taLeft);
          Self.TextPrint(Borland.Delphi.Units.System.GetResourceString(typeof (FieldNotesStrings.Units.FieldNotesStrings), "FieldNotesStrings:PrntHeaderAmountStr"), (double) Self.GlueToRightMargin(), "NS", ReportTypesUnit.TTabAlignment.taRight);
          Self.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
        }
        for (int index = 0; index < itemsCount; ++index)
        {
          // Items with empty text and a zero value are skipped entirely. For example, items
          // ("Fee", 12.5), ("", 0) and ("", 3) print two rows and a total of 15.50.
          if (string.IsNullOrEmpty(FieldNote[index].Text) && (double) FieldNote[index].Value == 0.0)
            continue;
          Self.NumberPrint((double) FieldNote[index].Value, (double) Self.GlueToRightMargin(), "NS", ReportTypesUnit.TTabAlignment.taRight, (FormatListUnit.TFormatFieldData) formatFloat);
          // The text wraps 40 units short of the right margin, leaving room for the amount that is
          // right-aligned at the margin.
          Self.LongTextPrint(FieldNote[index].Text, 0.0, (double) (Self.GlueToRightMargin() - 40), "NS");
          Self.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
          total = total + (double) FieldNote[index].Value;
          // The running total is checked after each addition, so an infinite or NaN sum stops the
          // report with an OverflowException.
          if (double.IsInfinity(total) || double.IsNaN(total))
            throw new OverflowException();
        }
        // The sum line is skipped only when there are no items. If every item was skipped, it
        // still prints 0.00.
        if (itemsCount == 0)
          return;
        // The sum label starts 35 units left of the margin, and the bold total is right-aligned at
        // the margin.
        Self.TextPrint(Borland.Delphi.Units.System.GetResourceString(typeof (FieldNotesStrings.Units.FieldNotesStrings), "FieldNotesStrings:PrntFooterSumStr"), (double) (Self.GlueToRightMargin() - 35), "BS", ReportTypesUnit.TTabAlignment.taLeft);
        Self.NumberPrint(total, (double) Self.GlueToRightMargin(), "BS", ReportTypesUnit.TTabAlignment.taRight, (FormatListUnit.TFormatFieldData) formatFloat);
        Self.NewRow(ReportTypesUnit.TRowSpacing.rsCompressed);
      }
      finally
      {
        formatFloat.Free();
      }
    }

    public TFieldNotesPrintBase(object ReportGeneratorManager, DataProviderInterfaceUnit.IDataProvider DataProvider, [DefaultParameterValue(""), Optional] string ReportName)
      : base(ReportGeneratorManager, DataProvider, ReportName)
    {
    }

    [Browsable(false)]
    public PelviZo.TMEPStorageUnit StorageUnit
    {
      get
      {
        return this.FStorageUnit;
      }
    }
  }
}
