/*
 * A list-view column that carries a TImportColumnKind tag and can size itself to its widest text.
 * AutoFit measures the caption and, for each item, the caption for column 0 or the matching
 * sub-item for the other columns, then sets Width.
 */
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace TextImportFormUnit
{
  [TUnitName("TextImportFormUnit")]
  public class TImportColumn : TListColumn
  {
    internal TImportColumnKind FKind;

    /// <summary>
    /// Example: a caption 38 px wide gives W=50; if the widest cell is 70 px, W becomes 70 and
    /// Width is 78. Items with fewer sub-items than Index are skipped. Requires the owning
    /// collection's Owner to be a TListView.
    /// </summary>
    public void AutoFit()
    {
      TListView LView = ((object)((Collection as TListColumns).Owner()) as TListView);
      int W,
        I;
      W = LView.Canvas.TextWidth(Caption) + 12;
      for (I = 0; I <= LView.Items.Count - 1; I++)
      {
        if (Index == 0)
        {
          W = Math.Max(W, LView.Canvas.TextWidth(LView.Items[I].Caption));
        }
        else if (LView.Items[I].SubItems.Count >= Index)
        {
          W = Math.Max(W, LView.Canvas.TextWidth(LView.Items[I].SubItems[Index - 1]));
        }
      }
      Width = W + 8;
    }

    [Browsable(false)]
    public TImportColumnKind Kind
    {
      get
      {
        TImportColumnKind Result;
        Result = FKind;
        return Result;
      }

      set
      {
        FKind = value;
      }
    }

    static TImportColumn()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TextImportFormUnit.Units.TextImportFormUnit).TypeHandle);
    }

    public TImportColumn(TCollection Collection) : base(Collection)
    {
    }
  }
}
