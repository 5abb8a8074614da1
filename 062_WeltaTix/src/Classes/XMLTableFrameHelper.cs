using System;
using Borland.Vcl;
using XmlTable32FrameUnit;

namespace WeltaTix.Classes
{
    /// <summary>
    /// The table frame's side of the external 32-bit word processor (the start registers it for the Delphi table frames).
    /// That word processor is not on these machines: this helper stands in for it as a plain host that edits nothing. It
    /// keeps the table data, the column widths, the settings and the modified flag the frame hands it, gives the data
    /// back when the frame saves, leaves the addresses as they are and offers no command.
    /// </summary>
    public class XMLTableFrameHelper : IXMLTable32FrameHelper
    {
        private TXmlTable32Frame frame;
        private byte[] data = new byte[0];
        private int showNoPageBreak;
        private bool startWithPageBreak;
        private bool modified;
        private readonly System.Collections.Generic.Dictionary<string, double> columnWidths = new System.Collections.Generic.Dictionary<string, double>();

        public void InitCommunication(string Parameter, TXmlTable32Frame Frame)
        {
            frame = Frame;
        }

        public bool IsConnectionOk()
        {
            return frame != null;
        }

        public void Init(byte[] DataByteArr, int DataMemSize, string DocumentKinds, byte[] StyleManagerByteArr, int StyleManagerMemSize, byte[] FieldFormatManagerByteArr, int FieldFormatManagerMemSize, byte[] PictureManagerByteArr, int PictureManagerMemSize, int TableUsages, bool SystemTemplate, bool ExtendedEdit, bool ShowAddFieldButton, int aShowNoPageBreak, string GetCurrentBounds)
        {
            data = new byte[DataMemSize];
            Array.Copy(DataByteArr, data, DataMemSize);
            showNoPageBreak = aShowNoPageBreak;
            modified = false;
        }

        public void SendParentHandle(string FHandle) { }
        public void SendFrameSize(int Width, int Height) { }
        public void SetFocusHere() { }

        public void SaveData(out string Data, out byte[] ByteArr)
        {
            Data = "";
            ByteArr = data;
        }

        public void Close()
        {
            frame = null;
        }

        public bool CanExecuteCommand(int aCommand)
        {
            return false;
        }

        public void ExecuteCommand(int aCommand) { }
        public void AddTab(int aPos) { }
        public void SetTableWidth(int aWidth) { }
        public void InsertRowEx(int aRow) { }

        public bool CanExecuteCheckedCommand(int aCommand, ref bool aChecked)
        {
            return false;
        }

        public void SetCellStyle(int aRow, int aCol, string aStyle) { }
        public void SetCellStyle2(int aRow, int aCol, string aStyle) { }

        /// <summary>The addresses after the address kinds, unchanged (no editor changes them).</summary>
        public TStream IterateAddressesEx(TStream Data)
        {
            Data.Position = 0;
            CyveviaSystemUtils.TStreamHelper.ReadString(Data);
            TMemoryStream Result = new TMemoryStream();
            Result.CopyFrom(Data, Data.Size - Data.Position);
            Result.Position = 0;
            return Result;
        }

        public void SetColumnWidth(int Index, double Value, bool aHeader)
        {
            columnWidths[aHeader + ":" + Index] = Value;
        }

        public int GetColumnCount(bool aHeader)
        {
            int Result = 0;
            foreach (string Key in columnWidths.Keys)
                if (Key.StartsWith(aHeader + ":"))
                    Result++;
            return Result;
        }

        public void ToggleStartRowWithPageBreak(int Row) { }

        public double GetColumnWidth(int Index, bool aHeader)
        {
            double Result;
            return columnWidths.TryGetValue(aHeader + ":" + Index, out Result) ? Result : 0;
        }

        public void AddTextInCell(int aRow, int aCol, string aDataStr) { }
        public void NewFinancialYear() { }
        public void DeleteAllRowsInBody() { }
        public void SetStartWithPageBreak(bool aValue) { startWithPageBreak = aValue; }
        public void DeleteRowEx(int Row) { }
        public int GetShowNoPageBreak() { return showNoPageBreak; }

        public bool ModifyColumns(bool aModifyHeader)
        {
            return false;
        }

        public bool GetStartWithPageBreak() { return startWithPageBreak; }
        public void StylesChanged(string DataStr) { }
        public void SetModified(bool Value) { modified = Value; }
        public bool GetModified() { return modified; }
        public void SetReadOnly(bool Value) { }
    }
}
