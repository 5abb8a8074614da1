using System.Globalization;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using MvEndlessControlUnit;
using MvModelUnit;
using MvViewUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// The endless grid's column handler for this unit's model controls (edits, combo boxes, check
    /// boxes, memos, date pickers): reads and sets their address, formats a cell's model the way
    /// the control shows it, and tells how the control behaves as the cell editor.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TBaseEndlessColumn : IEndlessColumnControl
    {
        public bool CanHandleControl(TControl Control)
        {
            return Control is TBaseMvEdit || Control is TBaseMvComboBox || Control is TMvCheckBox || Control is TMvMemo || Control is TMvDateTimePicker;
        }

        /// <summary>The column control edits the grid's cells in place: it is placed on the grid and hidden until a cell is edited.</summary>
        public void InitControl(TMvEndless Endless, TControl ColumnControl)
        {
            ColumnControl.Parent = Endless;
            ColumnControl.Visible = false;
        }

        public TAlignment TextAlignment(TControl ColumnControl)
        {
            return ColumnControl is TNumMvEdit ? TAlignment.taRightJustify : TAlignment.taLeftJustify;
        }

        public bool ReadOnly(TControl ColumnControl)
        {
            return ColumnControl is TCustomEdit ? ((TCustomEdit)ColumnControl).ReadOnly : !ColumnControl.Enabled;
        }

        public void Deselect(TControl ColumnControl)
        {
            ColumnControl.Visible = false;
        }

        /// <summary>A check box cell shows a check mark, the others text.</summary>
        public bool IsText(TControl ColumnControl)
        {
            return !(ColumnControl is TMvCheckBox);
        }

        public bool SetFontInCanvas(TControl ColumnControl, TCanvas Canvas)
        {
            return false;
        }

        static TView ViewOf(TControl ColumnControl)
        {
            if (ColumnControl is TBaseMvEdit) return ((TBaseMvEdit)ColumnControl).View;
            if (ColumnControl is TBaseMvComboBox) return ((TBaseMvComboBox)ColumnControl).View;
            if (ColumnControl is TMvCheckBox) return ((TMvCheckBox)ColumnControl).View;
            if (ColumnControl is TMvMemo) return ((TMvMemo)ColumnControl).View;
            if (ColumnControl is TMvDateTimePicker) return ((TMvDateTimePicker)ColumnControl).View;
            return null;
        }

        /// <summary>The cell's model (at Address under the control's view) as the control shows it.</summary>
        public string GetFormatedText(TControl ColumnControl, string Address)
        {
            TView View = ViewOf(ColumnControl);
            if (View == null)
                return "";
            if (ColumnControl is TIntMvEdit)
                return TIntMvEdit.GetValueFromAddress(TIntMvEdit.MetaClass.Instance, View, Address, ((TNumMvEdit)ColumnControl).ShowZero, ((TNumMvEdit)ColumnControl).ThousandSep);
            TMd m = View.GetModel(View.ConcatAddress(Address));
            if (m is TStrMd)
                return (m as TStrMd).Value;
            if (m is TFloatMd)
            {
                TFloatMvEdit F = ColumnControl as TFloatMvEdit;
                double v = (m as TFloatMd).Value;
                if (v == 0 && (F == null || !F.ShowZero))
                    return "";
                NumberFormatInfo N = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
                N.NumberDecimalSeparator = SysUtils.DecimalSeparator.ToString();
                return v.ToString((F != null && F.ThousandSep ? "N" : "F") + (F != null ? F.Decimals : 2), N);
            }
            if (m is TIntMd)
                return SysUtils.IntToStr((m as TIntMd).Value);
            if (m is TDateMd)
                return (m as TDateMd).Value.Value != 0 ? SysUtils.FormatDateTime(SysUtils.ShortDateFormat, (m as TDateMd).Value) : "";
            return "";
        }

        /// <summary>Writes the cell's text in the cell rectangle (a check box cell: "X" when checked).</summary>
        public void Draw(TMvEndless MvEndless, TRect R, TControl ColumnControl, string Addr, bool FocusedLine)
        {
            string S;
            if (IsText(ColumnControl))
                S = GetFormatedText(ColumnControl, Addr);
            else
            {
                TView View = ViewOf(ColumnControl);
                TBoolMd b = View != null ? View.GetModel(View.ConcatAddress(Addr)) as TBoolMd : null;
                S = b != null && b.Value ? "X" : "";
            }
            MvEndless.Canvas.TextOut(R.Left + 2, R.Top + 2, S);
        }

        public bool CaretIsLeft(TControl ColumnControl)
        {
            return !(ColumnControl is TCustomEdit) || ((TCustomEdit)ColumnControl).SelStart == 0;
        }

        public bool CaretIsRight(TControl ColumnControl)
        {
            return !(ColumnControl is TCustomEdit) || ((TCustomEdit)ColumnControl).SelStart >= ColumnControl.Text.Length;
        }

        public bool ResizeControlToCellHeight(TControl ColumnControl)
        {
            return !(ColumnControl is TMvMemo);
        }

        public string GetAddress(TControl ColumnControl)
        {
            if (ColumnControl is TBaseMvEdit) return ((TBaseMvEdit)ColumnControl).Address;
            if (ColumnControl is TBaseMvComboBox) return ((TBaseMvComboBox)ColumnControl).Address;
            if (ColumnControl is TMvCheckBox) return ((TMvCheckBox)ColumnControl).Address;
            if (ColumnControl is TMvMemo) return ((TMvMemo)ColumnControl).Address;
            if (ColumnControl is TMvDateTimePicker) return ((TMvDateTimePicker)ColumnControl).Address;
            return "";
        }

        public void SetAddress(TControl ColumnControl, string Address)
        {
            if (ColumnControl is TBaseMvEdit) ((TBaseMvEdit)ColumnControl).Address = Address;
            else if (ColumnControl is TBaseMvComboBox) ((TBaseMvComboBox)ColumnControl).Address = Address;
            else if (ColumnControl is TMvCheckBox) ((TMvCheckBox)ColumnControl).Address = Address;
            else if (ColumnControl is TMvMemo) ((TMvMemo)ColumnControl).Address = Address;
            else if (ColumnControl is TMvDateTimePicker) ((TMvDateTimePicker)ColumnControl).Address = Address;
        }

        /// <summary>A click on a check box cell toggles it at once; the other controls open on a click.</summary>
        public bool ActivateOnClick(TControl ColumnControl, TRect CellRect, TPoint MousePos)
        {
            return ColumnControl is TMvCheckBox;
        }
    }
}
