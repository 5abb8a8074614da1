/*
 * Modal picker that lists strings in an owner-drawn list box with word-wrapped rows and hands back
 * the chosen one. Execute creates the form without an owner, loads the strings through Init and
 * shows the form modally. On OK with a selection, it copies the selected text out through GetData,
 * then frees the form in all cases. Double-clicking an item closes the form with OK. Item heights
 * come from ListBoxMeasureItem and painting from ListBoxDrawItem.
 */
using System;

//SelectTextFormUnit
using AuditAppRes.Properties;
using BaseAppStorageUnit;
using Borland.Delphi;
using Borland.Vcl;
using Cyvevia.System;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;

namespace SelectTextFormUnit
{

[Borland.Delphi.TUnitNameAttribute("SelectTextFormUnit")]
public class TSelectTextForm : TForm
{
    public TListBox ListBox;
    public TButton OkButton;
    public TButton CancelButton;

    public void ListBoxMeasureItem(TWinControl Control, int Index, ref int Height)
    {
        string s = ListBox.Items.get_Strings(Index);
        // The rectangle is ClientWidth - 2 wide and starts 1 pixel high. tfCalcRect then grows
        // Bottom to the wrapped text height, and 4 pixels of padding are added. Example: two
        // wrapped lines at 13 pixels give Bottom 26 and Height 30.
        TRect r = Borland.Vcl.Units.Types.Rect(0, 0, ((TControl) ListBox).ClientWidth - 2, 1);
        Canvas.TextRect(ref r, ref s, TTextFormat.tfCalcRect | TTextFormat.tfWordBreak);
        Height = r.Bottom + 4;
    }

    public void ListBoxDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
    {
        string S = ListBox.Items.get_Strings(Index);
        ((TCustomListBox) ListBox).Canvas.FillRect(Rect);
        ((TCustomListBox) ListBox).Canvas.MoveTo(Rect.Left, Rect.Bottom - 1);
        ((TCustomListBox) ListBox).Canvas.LineTo(Rect.Right, Rect.Bottom - 1);
        // Shrinks the rectangle by one pixel on each side and one more at the bottom, so the text
        // does not cover the separator line drawn on the last pixel row.
        Borland.Vcl.Units.Windows.InflateRect(ref Rect, -1, -1);
        Rect.Bottom = Rect.Bottom - 1;
        ((TCustomListBox) ListBox).Canvas.TextRect(ref Rect, ref S, TTextFormat.tfWordBreak);
    }

    public void ListBoxDblClick(object Sender) => ModalResult = TModalResult.mrOk;

    internal void Init(TStrings aStrList)
    {
        ListBox.Items.Assign(aStrList);
        ((TCustomListControl) ListBox).ItemIndex = 0;
    }

    /// <summary>
    /// Requires ItemIndex &gt;= 0, which Execute checks before calling.
    /// </summary>
    internal void GetData(out string aText) => aText = ListBox.Items.get_Strings(((TCustomListControl) ListBox).ItemIndex);

    public static bool Execute(TStrings aStrList, out string aText)
    {
        TSelectTextForm fSelectTextForm = new TSelectTextForm((System.ComponentModel.Component) null);
        bool r;
        // aText stays null unless the method returns true.
        aText = null;
        
        try
        {
            fSelectTextForm.Init(aStrList);
            r = fSelectTextForm.ShowModal() == TModalResult.mrOk && ((TCustomListControl) fSelectTextForm.ListBox).ItemIndex >= 0;
            if (r) 
                fSelectTextForm.GetData(out aText);
        }
        finally
        {
            fSelectTextForm.Free();
        }
        return r;
    }

    static TSelectTextForm() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SelectTextFormUnit.Units.SelectTextFormUnit).TypeHandle);

    public TSelectTextForm(System.ComponentModel.Component AOwner) : base(AOwner)
    {}

    [Borland.Delphi.TIdentifierAttribute("CreateNew")]
    public TSelectTextForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310) 0)] TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode)
    {}
}

}
