/*
 * Unit class for the message interface unit. Its static constructor starts the System unit, the
 * messages and base dialog units, the VCL units, the cursor-stack and form-service units, all four
 * dialog form units, and further report and data units, in the order listed, and then calls
 * Initialize. The class constructor of the message interface forces this one, so each dialog form
 * unit is set up before any message or question dialog is created.
 */
namespace WelvoDex
{
    namespace Units
    {
        public sealed class WelvoDex
        {
            static WelvoDex()
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiBaseMsgDlgUnit.Units.UiBaseMsgDlgUnit).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScreenCursorStackUnit.Units.ScreenCursorStackUnit).TypeHandle);
                // The form-service unit supplies the ShowModal and FreeForm helpers that the
                // message interface uses for every dialog form.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IDelphiFormServiceUnit.Units.IDelphiFormServiceUnit).TypeHandle);
                // These four units cover the simple and extended message forms and the simple and
                // extended question forms that the message interface chooses between.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiMsgDlgFormUnit.Units.UiMsgDlgFormUnit).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiMsgDlgExFormUnit.Units.UiMsgDlgExFormUnit).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiQuestionDlgFormUnit.Units.UiQuestionDlgFormUnit).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiQuestionDlgExFormUnit.Units.UiQuestionDlgExFormUnit).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AlreVia.Units.AlreVia).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReportTypesUnit.Units.ReportTypesUnit).TypeHandle);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataProviderUnit.Units.DataProviderUnit).TypeHandle);
                // Runs only after all the listed units are ready. Its body is empty, so a repeated
                // call changes nothing.
                Initialize();
            }
            // -----------------------------------------------------------------------------


            public static void Initialize()
            {
            }
        } // of 'WelvoDex'
    } // of 'WelvoDex.Units'
} // of 'WelvoDex'
