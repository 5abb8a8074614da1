/*
 * Contract for a column handler, so an endless grid can work with whatever control sits in a
 * column. The handler first tells whether it can handle a given control. It then answers the
 * grid's questions about that control: display, editing state, caret position and sizing. It also
 * draws the cell and reads or writes the model address bound to the control. Every member takes
 * the column control as an argument, so one handler instance can serve many columns.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;

namespace MvEndlessControlUnit
{
[System.Runtime.InteropServices.GuidAttribute("FFC366E6-01E6-466B-B1EC-70BC74155814")]
public interface IEndlessColumnControl
{
	bool CanHandleControl(TControl Control);

	void InitControl(TMvEndless Endless, TControl ColumnControl);

	TAlignment TextAlignment(TControl ColumnControl);

	bool ReadOnly(TControl ColumnControl);

	void Deselect(TControl ColumnControl);

	bool IsText(TControl ColumnControl);

	bool SetFontInCanvas(TControl ColumnControl, TCanvas Canvas);

	string GetFormatedText(TControl ColumnControl, string Address);

	void Draw(TMvEndless MvEndless, TRect R, TControl ColumnControl, string Addr, bool FocusedLine);

	bool CaretIsLeft(TControl ColumnControl);

	bool CaretIsRight(TControl ColumnControl);

	bool ResizeControlToCellHeight(TControl ColumnControl);

	string GetAddress(TControl ColumnControl);

	void SetAddress(TControl ColumnControl, string Address);

	/// <summary>
	/// InAttribute marks both structures as input-only for interop marshalling.
	/// </summary>
	bool ActivateOnClick(TControl ColumnControl, [System.Runtime.InteropServices.InAttribute()] TRect CellRect, [System.Runtime.InteropServices.InAttribute()] TPoint MousePos);
}
}
