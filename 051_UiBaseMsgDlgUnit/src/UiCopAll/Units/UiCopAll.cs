/*
 * Shows a modal copy-all dialog and seeds its two combo boxes from history with the current source
 * and target folders. On OK it writes the edited paths back through the ref parameters and records
 * them in history. The dialog is created and freed within one DlgCopyAll call. A static
 * constructor first initializes the VCL, help, messages, history, variable and path-display units.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

using HelpSystemUnit.Units;

using CyveviaSystemUtils.Units;

using CYVEVIAMessagesUnit;

using UiHist.Units;
using _UiVar.Units;
using ShowPathUnit.Units;

namespace UiCopAll.Units
{
	public sealed partial class UiCopAll
	{
        /// <summary>
        /// These are lookup keys made of the unit name and an identifier joined by a colon, not the
        /// displayed texts.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const string BadFromPathStr = "UiCopAll:BadFromPathStr";
        [TResourceKeyStringAttribute()]
        public const string BadToPathStr = "UiCopAll:BadToPathStr";

        /// <summary>
        /// Returns true only when the dialog closes with mrOk. In that case FromDir and ToDir are
        /// replaced by the combo-box texts; otherwise both stay as passed in. KeyStr defaults to an
        /// empty string and becomes the dialog's HelpKeyStr.
        /// </summary>
        public static bool DlgCopyAll(ref string FromDir, ref string ToDir, byte FromHistId, byte ToHistId, [In] string KeyStr = "")
        {
            // This local copy is passed by ref to the history helpers, so any change they make to
            // it never reaches the caller's FromHistId.
            byte LocalFromHistId = FromHistId;
            TCopyAllDlg CopyAllDlg = new TCopyAllDlg(null);
            bool DlgCopyAll_result;
            try {
                CopyAllDlg.HelpKeyStr = KeyStr;

                // Both history calls run before ShowModal, so whatever they put into the combo
                // boxes is in place when the dialog appears.
                InsertHistItem(ref LocalFromHistId, FromHistId, CopyAllDlg.FromComboBox, FromDir);
                InsertHistItem(ref LocalFromHistId, ToHistId, CopyAllDlg.ToComboBox, ToDir);


                DlgCopyAll_result = CopyAllDlg.ShowModal() == Borland.Vcl.Units.Controls.mrOk;
                if (DlgCopyAll_result) {
                    // The texts are read after the modal loop ends but before Free, while the
                    // controls still exist.
                    FromDir = CopyAllDlg.FromComboBox.Text;
                    ToDir = CopyAllDlg.ToComboBox.Text;
                    InsertHistValue(ref LocalFromHistId, FromHistId, FromDir);
                    InsertHistValue(ref LocalFromHistId, ToHistId, ToDir);
                }
            }
            finally {
                // Runs on every exit, including an exception from ShowModal or from the history
                // calls, so the dialog is released. An exception still propagates to the caller,
                // and the result is then never returned.
                CopyAllDlg.Free();
            }
            return DlgCopyAll_result;
        }

        /// <summary>
        /// Each listed unit's initializer runs before Init. The call on this type itself returns at
        /// once because its initializer is already in progress.
        /// </summary>
        static UiCopAll()
        {
            //  Erstatter Borland Delphi Unit Initialization 
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiCopAll).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.FileCtrl).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpSystemUnit.Units.HelpSystemUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemUtils.Units.CyveviaSystemUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiHist.Units.UiHist).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(_UiVar.Units._UiVar).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ShowPathUnit.Units.ShowPathUnit).TypeHandle);
            Init();
        }

        public static void Init()
        {
        }
    }
}
