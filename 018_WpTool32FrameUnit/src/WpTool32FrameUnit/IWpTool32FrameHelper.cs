/*
 * Declares a helper contract around a TWpTool32Frame, with setup through InitCommunication and
 * Init, host handle and size notices, and command execution and checks. It also covers RTF import,
 * saving, and paired get/set methods for layout mode, page-break start and modified state.
 */
using Borland.Delphi;

namespace WpTool32FrameUnit
{
    [TUnitName(@"WpTool32FrameUnit")]
    public interface IWpTool32FrameHelper
    {
        void InitCommunication(string Parameter, TWpTool32Frame Frame);
        /// <summary>
        /// Each byte array is followed by an int size parameter named for the same block.
        /// </summary>
        void Init(byte[] DataByteArr, int DataMemSize, string aDocumentKindsCommaText, byte[] StyleManagerByteArr, int StyleManagerMemSize, byte[] FieldFormatManagerByteArr, int FieldFormatManagerMemSize, string aParagraphBookMarkId, byte[] PictureManagerByteArr, int PictureManagerMemSize, int aParagraphBookMarkOption, bool aDGDStreamExtendedEdit, bool aDGDStreamSystemTemplate, string aWpToolDataGetCurrentBounds);
        void SendParentHandle(string FHandle);
        void SendFrameSize(int Width, int Height);
        void SetFocusHere();
        void SetScaledBy(int size);
        /// <summary>
        /// Both results come back through out parameters, so an implementation must assign the
        /// string and the byte array.
        /// </summary>
        void SaveData(out string Data, out byte[] ByteArr);
        void Close();
        void ExecuteCommand(int aCommand);
        bool CanExecuteCommand(int aCommand);
        /// <summary>
        /// aChecked is passed by ref, so it arrives with a value and may be changed alongside the
        /// bool result.
        /// </summary>
        bool CanExecuteCheckedCommand(int aCommand, ref bool aChecked);
        void ImportRTF(string dataStr);
        Borland.Vcl.TStream IterateAddressesEx(Borland.Vcl.TStream Data);
        void SetWPLayoutMode(int Value);
        int GetWPLayoutMode();
        void SetStartWithPageBreak(bool Value);
        bool GetStartWithPageBreak();
        void SetModified(bool Value);
        bool GetModified();
        void StylesChanged(string DataStr);
        void ShowAddFieldButton(bool Value);
        void SetTestSettingsSameGUID(bool Value);
    }

    /// <summary>
    /// The enum is byte-backed, and its ordinals follow declaration order from wplayNormal at 0 to
    /// wpThumbNailView at 9.
    /// </summary>
    [TUnitName(@"WpTool32FrameUnit")]
    public enum TWPLayoutMode : byte
    {
        wplayNormal,
        wpWordWrapView,
        wplayShowManualPageBreaks,
        wplayPageGap,
        wplayExtendedPageGap,
        wplayShrunkenLayout,
        wplayLayout,
        wplayFullLayout,
        wpDualPageView,
        wpThumbNailView
    }
}
