/*
 * A sum row for template rows whose caption can change with the template kind currently selected
 * in the row manager. When a kind is set and the row has a parent, the caption comes from the
 * parent's data row for that kind and the manager's language, and falls back to the usual caption.
 * Editing is refused while such captions are in effect.
 */
using System;
using System.Runtime.InteropServices;

namespace CustomTemplateVisualRows
{
    //
    //Visual
    // 
    public class TCustomTemplateVisualSumRow:CustomVisualRows.TVisualSumRow 
    {
      public TCustomTemplateVisualSumRow([In] CustomVisualRows.TCustomVisualRowManager aRowmanager, [In] CustomVisualRows.TCustomVisualDataRow aParentRow, [In] bool aTotalSum) : base(aRowmanager, aParentRow, aTotalSum)
      {
      }
       
      protected internal override String GetCaption()
      {
        String Result;
        String aColumnIndex;
        // RowManager must be a TCustomTemplateVisualRowManager. Otherwise the as-cast yields null
        // and reading the property throws.
        aColumnIndex = (RowManager as TCustomTemplateVisualRowManager).CurrentExcludeKind;
        if ((!String.IsNullOrEmpty(aColumnIndex)) && (Parent != null))
        {
          // The parent's data row must be a template data row. The base caption is used when that
          // row reports no additional caption.
          if (!((CustomTemplateRows.TCustomTemplateDataRow)((CustomVisualRows.TCustomVisualDataRow)Parent).DataRow).GetAdditionalSumCaption(aColumnIndex, RowManager.Language, out Result, TotalSum))
          {
            Result = base.GetCaption();
          }
        }
        else
        {
          Result = base.GetCaption();
        }
        return Result;
      }
       
      protected internal override void SetCaption([In] String Value)
      {
        // Null and empty are treated alike, so setting the caption to what is already shown does
        // nothing.
        if (String.CompareOrdinal(Value ?? "", GetCaption() ?? "") != 0)
        {
          // A sum row without a parent never changes its caption here.
          if (Parent != null)
          {
            if ((!String.IsNullOrEmpty((RowManager as TCustomTemplateVisualRowManager).CurrentExcludeKind)) && ((CustomTemplateRows.TCustomTemplateDataRow)((CustomVisualRows.TCustomVisualDataRow)Parent).DataRow).HasAdditionalCaptions())
            {
              Borland.Vcl.Units.Dialogs.ShowMessage("Can not change caption when showing a specific template kind.");
            }
            else
            {
              base.SetCaption(Value);
            }
          }
        }
      }
    
  }
}
