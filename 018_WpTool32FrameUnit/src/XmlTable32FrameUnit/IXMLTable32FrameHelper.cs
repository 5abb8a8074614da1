/*
 * Declares the operations a helper must offer to drive a table frame. These cover linking to a
 * frame and checking the link, loading data from byte arrays, and passing window handle, size and
 * focus. They also cover running numbered commands, editing rows, columns and cells, page-break
 * settings, modified and read-only state, and saving the content.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;

namespace XmlTable32FrameUnit
{
	[TUnitNameAttribute("XmlTable32FrameUnit")]
	public interface IXMLTable32FrameHelper
	{
		void InitCommunication(string Parameter, TXmlTable32Frame Frame);
		bool IsConnectionOk();
		/// <summary>
		/// Every byte array arrives paired with its own int size argument, so callers pass a buffer
		/// and a separate size together.
		/// </summary>
		void Init(byte[] DataByteArr, int DataMemSize, string DocumentKinds, byte[] StyleManagerByteArr, int StyleManagerMemSize, byte[] FieldFormatManagerByteArr, int FieldFormatManagerMemSize, byte[] PictureManagerByteArr, int PictureManagerMemSize, int TableUsages, bool SystemTemplate, bool ExtendedEdit, bool ShowAddFieldButton, int aShowNoPageBreak, string GetCurrentBounds);
		void SendParentHandle(string FHandle);
		void SendFrameSize(int Width, int Height);
		void SetFocusHere();
		/// <summary>
		/// Both results are out parameters, so every implementation must assign each of them before
		/// it returns.
		/// </summary>
		void SaveData(out System.String Data, out System.Byte[] ByteArr);
		void Close();
		bool CanExecuteCommand(int aCommand);
		void ExecuteCommand(int aCommand);
		void AddTab(int aPos);
		void SetTableWidth(int aWidth);
		void InsertRowEx(int aRow);
		/// <summary>
		/// aChecked is passed by ref, so an implementation can read the caller's value and write a
		/// new one back while also returning a bool.
		/// </summary>
		bool CanExecuteCheckedCommand(int aCommand, ref bool aChecked);
		void SetCellStyle(int aRow, int aCol, string aStyle);
		void SetCellStyle2(int aRow, int aCol, string aStyle);
		TStream IterateAddressesEx(TStream Data);
		void SetColumnWidth(int Index, double Value, bool aHeader);
		int GetColumnCount(bool aHeader);
		void ToggleStartRowWithPageBreak(int Row);
		double GetColumnWidth(int Index, bool aHeader);
		void AddTextInCell(int aRow, int aCol, string aDataStr);
		void NewFinancialYear();
		void DeleteAllRowsInBody();
		void SetStartWithPageBreak(bool aValue);
		void DeleteRowEx(int Row);
		int GetShowNoPageBreak();
		bool ModifyColumns(bool aModifyHeader);
		bool GetStartWithPageBreak();
		void StylesChanged(System.String DataStr);
		void SetModified(bool Value);
		bool GetModified();
		void SetReadOnly(bool Value);
	}
}
