/*
 * Initializes the question-dialog unit. Its static constructor forces the VCL units,
 * UiBaseMsgDlgUnit, StdCtrls and the messages unit to initialize in that order, then calls the
 * empty Init.
 */
using Borland.Delphi;
using Borland.Vcl;

using CYVEVIAMessagesUnit;

using UiBaseMsgDlgUnit.Units;
namespace UiQuestionDlgFormUnit.Units
{
    public sealed class UiQuestionDlgFormUnit
    {
        /// <summary>
        /// StdCtrls is listed after UiBaseMsgDlgUnit, but that unit's own chain has already
        /// initialized it, so the later call does nothing. Each initializer runs at most once.
        /// </summary>
        static UiQuestionDlgFormUnit()
        {
            //  Erstatter Borland Delphi Unit Initialization 
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiQuestionDlgFormUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiBaseMsgDlgUnit.Units.UiBaseMsgDlgUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
            Init();
        }

        /// <summary>
        /// Has no body. Calling it makes sure the static constructor has run.
        /// </summary>
        public static void Init()
        {
        }
    }
}
