/*
 * Holds the resource keys for the message-dialog texts. Its static constructor brings up the VCL,
 * help and system-type units in a fixed order and then calls the empty Init hook. Calling Init, or
 * calling RunClassConstructor on this class as the form units here do, triggers that chain once
 * per application domain. Reading a constant does not trigger it, because constants are inlined.
 */
using Borland.Delphi;
using Borland.Vcl;

using HelpSystemUnit.Units;
using CyveviaSystemTypes.Units;

namespace UiBaseMsgDlgUnit.Units
{
	public sealed class UiBaseMsgDlgUnit
	{
        /// <summary>
        /// Each value is a lookup key made of the unit name and an identifier joined by a colon. It
        /// is not the displayed text.
        /// </summary>
        [TResourceKeyStringAttribute()]
        public const string IDS_ErrorErrorMessage = "UiBaseMsgDlgUnit:IDS_ErrorErrorMessage";
        [TResourceKeyStringAttribute()]
        public const string IDS_ErrorVarningMessage = "UiBaseMsgDlgUnit:IDS_ErrorVarningMessage";
        [TResourceKeyStringAttribute()]
        public const string IDS_ErrorInfoMessage = "UiBaseMsgDlgUnit:IDS_ErrorInfoMessage";
        [TResourceKeyStringAttribute()]
        public const string IDS_ErrorQuestion = "UiBaseMsgDlgUnit:IDS_ErrorQuestion";

        public static void Init()
        {
        }

        /// <summary>
        /// The call on this type returns at once, because the runtime treats a type whose
        /// initializer is already running on this thread as initialized. The later calls each run a
        /// dependency's initializer at most once, in the listed order.
        /// </summary>
        static UiBaseMsgDlgUnit()
        {
            //  Erstatter Borland Delphi Unit Initialization 
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiBaseMsgDlgUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpSystemUnit.Units.HelpSystemUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            // Init is empty, so this call has no effect. It runs last, after every listed
            // dependency is initialized.
            Init();
        }
    }
}
