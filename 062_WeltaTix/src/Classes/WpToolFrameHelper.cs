using System;
using Borland.Vcl;
using WpTool32FrameUnit;

namespace WeltaTix.Classes
{
    /// <summary>
    /// The text frame's side of the external 32-bit word processor (the start registers it for the Delphi text frames).
    /// That word processor is not on these machines: this helper stands in for it as a plain host that edits nothing. It
    /// keeps the node data, the settings and the modified flag the frame hands it, gives the data back when the frame
    /// saves, leaves the addresses as they are and offers no command.
    /// </summary>
    public class WpToolFrameHelper : IWpTool32FrameHelper
    {
        private TWpTool32Frame frame;
        private byte[] data = new byte[0];
        private int layoutMode;
        private bool startWithPageBreak;
        private bool modified;

        public void InitCommunication(string Parameter, TWpTool32Frame Frame)
        {
            frame = Frame;
        }

        public void Init(byte[] DataByteArr, int DataMemSize, string aDocumentKindsCommaText, byte[] StyleManagerByteArr, int StyleManagerMemSize, byte[] FieldFormatManagerByteArr, int FieldFormatManagerMemSize, string aParagraphBookMarkId, byte[] PictureManagerByteArr, int PictureManagerMemSize, int aParagraphBookMarkOption, bool aDGDStreamExtendedEdit, bool aDGDStreamSystemTemplate, string aWpToolDataGetCurrentBounds)
        {
            data = new byte[DataMemSize];
            Array.Copy(DataByteArr, data, DataMemSize);
            modified = false;
        }

        public void SendParentHandle(string FHandle) { }
        public void SendFrameSize(int Width, int Height) { }
        public void SetFocusHere() { }
        public void SetScaledBy(int size) { }

        public void SaveData(out string Data, out byte[] ByteArr)
        {
            Data = "";
            ByteArr = data;
        }

        public void Close()
        {
            frame = null;
        }

        public void ExecuteCommand(int aCommand) { }

        public bool CanExecuteCommand(int aCommand)
        {
            return false;
        }

        public bool CanExecuteCheckedCommand(int aCommand, ref bool aChecked)
        {
            return false;
        }

        public void ImportRTF(string dataStr) { }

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

        public void SetWPLayoutMode(int Value) { layoutMode = Value; }
        public int GetWPLayoutMode() { return layoutMode; }
        public void SetStartWithPageBreak(bool Value) { startWithPageBreak = Value; }
        public bool GetStartWithPageBreak() { return startWithPageBreak; }
        public void SetModified(bool Value) { modified = Value; }
        public bool GetModified() { return modified; }
        public void StylesChanged(string DataStr) { }
        public void ShowAddFieldButton(bool Value) { }
        public void SetTestSettingsSameGUID(bool Value) { }
    }
}
