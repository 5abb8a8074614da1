using System.Globalization;
using Borland.Vcl;
using FieldNoteShowOptionsUnit;
using FieldNoteUnit;

namespace FieldNotesDlgUnit
{
  /// <summary>
  /// The field note dialog: the note's title, where its field stands, its lines (text and amount) with their sum
  /// (and, for a numeric note, the field's value), its comment and its special mark. OK writes what the user
  /// wrote into the note; Print prints the note as it stands in the dialog.
  /// </summary>
  [Borland.Delphi.TUnitName("FieldNotesDlgUnit")]
  public class TFieldNotesDlg : TForm
  {
    public TLabel GeographicLabel;
    public TLabel TitleLabel;
    public TEdit TitleEdit;
    public TStringGrid ItemsGrid;
    public TLabel SumLabel;
    public TLabel FieldValueLabel;
    public TLabel CommentLabel;
    public TMemo CommentMemo;
    public TCheckBox SpesCheckBox;
    public TButton PrintButton;
    public TButton OkButton;
    public TButton CancelButton;

    internal IFieldNote FFieldNote;
    internal TFieldNoteShowOptions FOptions;
    internal ReportGeneratorManagerUnit.TReportGeneratorManager FReportGeneratorManager;

    public TFieldNotesDlg(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }

    /// <summary>Shows FieldNote; true (the note then holds what the user wrote) when the user pressed OK.</summary>
    public static bool Execute(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, IFieldNote FieldNote, TFieldNoteShowOptions Options)
    {
      TFieldNotesDlg Dlg = new TFieldNotesDlg(null);
      try
      {
        Dlg.FReportGeneratorManager = ReportGeneratorManager;
        Dlg.FFieldNote = FieldNote;
        Dlg.FOptions = Options ?? new TFieldNoteShowOptions();
        Dlg.SetData();
        if (Dlg.ShowModal() != TModalResult.mrOk)
          return false;
        Dlg.GetData((TFieldNote)FieldNote.GetInstance());
        return true;
      }
      finally
      {
        Dlg.Free();
      }
    }

    static string AmountText(double Value)
    {
      return Value.ToString("#,##0.##", CultureInfo.CurrentCulture);
    }

    static double ReadAmount(string Text)
    {
      double Value;
      return double.TryParse((Text ?? "").Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out Value) ? Value : 0;
    }

    internal void SetData()
    {
      Caption = "Field note";
      TitleLabel.Caption = "Title";
      CommentLabel.Caption = "Comment";
      SpesCheckBox.Caption = "Special";
      PrintButton.Caption = "Print";
      OkButton.Caption = "OK";
      CancelButton.Caption = "Cancel";
      GeographicLabel.Caption = FFieldNote.GeographicTitle;
      TitleEdit.Text = FFieldNote.Title;
      CommentMemo.Text = FFieldNote.Comment;
      SpesCheckBox.Checked = FFieldNote.Spes;
      ItemsGrid.ColCount = 2;
      ItemsGrid.FixedCols = 0;
      // a free row under the lines for a new one
      ItemsGrid.RowCount = FFieldNote.ItemsCount + 2;
      ItemsGrid.set_Cells(0, 0, "Text");
      ItemsGrid.set_Cells(1, 0, "Amount");
      for (int I = 0; I < FFieldNote.ItemsCount; I++)
      {
        ItemsGrid.set_Cells(0, I + 1, FFieldNote[I].Text);
        ItemsGrid.set_Cells(1, I + 1, AmountText(FFieldNote[I].Value));
      }
      bool Numeric = FOptions.Kind == TFieldNoteKind.fnkNumeric;
      FieldValueLabel.Visible = Numeric;
      FieldValueLabel.Caption = "Field value: " + AmountText((double)FOptions.FieldValue);
      PrintButton.Enabled = FOptions.PrintFieldNote != null;
      UpdateSum();
    }

    /// <summary>The sum of the lines as they stand in the grid.</summary>
    public double GridSum()
    {
      double Result = 0;
      for (int Row = 1; Row < ItemsGrid.RowCount; Row++)
        Result += ReadAmount(ItemsGrid.get_Cells(1, Row));
      return Result;
    }

    public void UpdateSum()
    {
      SumLabel.Caption = "Sum: " + AmountText(GridSum());
    }

    /// <summary>Writes the dialog's values into Note (rows with neither text nor amount are left out).</summary>
    internal void GetData(TFieldNote Note)
    {
      Note.Title = TitleEdit.Text;
      Note.Comment = CommentMemo.Text;
      Note.Spes = SpesCheckBox.Checked;
      Note.ClearItems();
      for (int Row = 1; Row < ItemsGrid.RowCount; Row++)
      {
        string Text = (ItemsGrid.get_Cells(0, Row) ?? "").Trim();
        double Value = ReadAmount(ItemsGrid.get_Cells(1, Row));
        if (Text != "" || Value != 0)
          Note.AddItem(new TFieldNoteItem(Text, Value));
      }
    }

    public void PrintButtonClick(object Sender)
    {
      if (FOptions.PrintFieldNote == null)
        return;
      IFieldNote Copy = FFieldNote.Clone();
      GetData((TFieldNote)Copy.GetInstance());
      FOptions.PrintFieldNote(Copy);
    }
  }
}
