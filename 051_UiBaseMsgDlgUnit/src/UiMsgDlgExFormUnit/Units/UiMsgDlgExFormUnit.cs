/*
 * Has no members beyond initialization. The static constructor initializes the VCL units and then
 * UiBaseMsgDlgUnit, in the listed order, and finally calls the empty Init hook.
 */
using Borland.Delphi;
using Borland.Vcl;

using UiBaseMsgDlgUnit.Units;
namespace UiMsgDlgExFormUnit.Units
{
    public sealed class UiMsgDlgExFormUnit
    {
        /// <summary>
        /// UiBaseMsgDlgUnit is initialized last among the dependencies, so its own chain of VCL,
        /// help and system-type units also runs here. Repeated RunClassConstructor calls on an
        /// already initialized type do nothing.
        /// </summary>
        static UiMsgDlgExFormUnit()
        {
            //  Erstatter Borland Delphi Unit Initialization 
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiMsgDlgExFormUnit).TypeHandle);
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiBaseMsgDlgUnit.Units.UiBaseMsgDlgUnit).TypeHandle);
            Init();
        }

        /// <summary>
        /// Empty hook. Calling it from outside is the way shown to trigger the static constructor,
        /// since the class has no other static members.
        /// </summary>
        public static void Init()
        {
        }
    }
}
