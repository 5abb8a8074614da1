/*
 * Dialog for choosing a source path and a target path, each with a combo box and a browse button.
 * OK stays disabled until both combo boxes hold text. Browsing inserts the chosen path at the top
 * of its list and reruns the enable check. OK closes the dialog with an OK result only if both
 * paths pass TFileUtils.CorrectPath; otherwise it shows an error for the first bad path. The help
 * button and a keyboard shortcut both open a fixed help topic.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using CyveviaSystemUtils;
using CYVEVIAMessagesUnit;
using HelpSystemUnit;
using ShowPathUnit;
namespace UiCopAll {
    namespace Units {
        [TUnitName("UiCopAll")]
        public sealed partial class UiCopAll {
        }
    }
    [TUnitName("UiCopAll")]
    public class TCopyAllDlg : TForm {
        public TComboBox ToComboBox;
        public TLabel FromLabel;
        public TLabel ToLabel;
        public TButton CancelButton;
        public TButton OKButton;
        public TButton HelpButton;
        public TComboBox FromComboBox;
        public TButton FromBrowseButton;
        public TButton ToBrowseButton;
        public TBevel Bevel1;
        internal string HelpKeyStr;
        public void HelpButtonClick(object Sender) {
            THelpSystem.ShowHelp("BackupApp");
        }
        /// <summary>
        /// The texts are copied into locals because CorrectPath takes them by reference. Any change
        /// it makes stays in the locals, and the combo boxes keep their text. The source is checked
        /// first, so at most one error shows per click, and the dialog stays open on any error.
        /// </summary>
        public void OKButtonClick(object Sender) {
            string s1 = FromComboBox.Text;
            string s2 = ToComboBox.Text;
            if (!TFileUtils.CorrectPath(ref s1)) {
                TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(UiCopAll.Units.UiCopAll), "UiCopAll:BadFromPathStr"), "", "");
            } else if (!TFileUtils.CorrectPath(ref s2)) {
                TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(UiCopAll.Units.UiCopAll), "UiCopAll:BadToPathStr"), "", "");
            } else {
                ModalResult = TModalResult.mrOk;
            }
        }
        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift) {
            // Key code 112 with an empty shift state opens help.
            if ((Key == 112) && Shift == 0) {
                HelpButtonClick(Sender);
            }
        }
        /// <summary>
        /// An accepted browse adds the path as a new first item even if it is already listed; a
        /// cancelled browse changes nothing. The change handler is called directly so the OK state
        /// follows the new text.
        /// </summary>
        public void FromBrowseButtonClick(object Sender) {
            string s = FromComboBox.Text;
            if (TShowPath.ShowPathDlgBox(ref s, "")) {
                FromComboBox.Items.Insert(0,s);
                FromComboBox.ItemIndex = 0;
                FromComboBoxChange(FromComboBox);
            }
        }
        public void ToBrowseButtonClick(object Sender) {
            string s = ToComboBox.Text;
            if (TShowPath.ShowPathDlgBox(ref s, "")) {
                ToComboBox.Items.Insert(0,s);
                ToComboBox.ItemIndex = 0;
                ToComboBoxChange(ToComboBox);
            }
        }
        /// <summary>
        /// Uses the same enable rule as both change handlers: both texts must be non-empty.
        /// </summary>
        public void FormShow(object Sender) {
            OKButton.Enabled = !string.IsNullOrEmpty(FromComboBox.Text) && !string.IsNullOrEmpty(ToComboBox.Text);
        }
        public void FromComboBoxChange(object Sender) {
            OKButton.Enabled = !string.IsNullOrEmpty(FromComboBox.Text) && !string.IsNullOrEmpty(ToComboBox.Text);
        }
        public void ToComboBoxChange(object Sender) {
            OKButton.Enabled = !string.IsNullOrEmpty(FromComboBox.Text) && !string.IsNullOrEmpty(ToComboBox.Text);
        }
        public TCopyAllDlg(global::System.ComponentModel.Component AOwner) : base(AOwner) {
        }
        /// <summary>
        /// Forces the unit holder's class constructor to run before this form type is used.
        /// </summary>
        static TCopyAllDlg() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiCopAll.Units.UiCopAll).TypeHandle);
        }
        [TIdentifier("CreateNew")]
        public TCopyAllDlg(global::System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 Kind) : base(AOwner, Dummy, Kind) {
        }
    }
}
