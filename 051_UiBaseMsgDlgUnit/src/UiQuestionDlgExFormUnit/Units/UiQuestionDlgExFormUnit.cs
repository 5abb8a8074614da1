/*
 * Unit class for the extended question dialog form. Its static constructor starts the System, VCL,
 * base message dialog and messages units in the order listed, ending with Forms, and then calls
 * its empty Initialize.
 */
namespace UiQuestionDlgExFormUnit.Units
{
	public sealed class UiQuestionDlgExFormUnit
	{
		static UiQuestionDlgExFormUnit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			// The base message dialog unit is started before this unit is used, because the
			// extended question form is handled through the base dialog form type.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiBaseMsgDlgUnit.Units.UiBaseMsgDlgUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			// Called once every listed unit is ready. The method is empty, so calling it again has
			// no effect.
			Initialize();
		}
		// -----------------------------------------------------------------------------


		public static void Initialize()
		{
		}

		/// <summary>
		/// Private nested holder with one static field typed as the extended question form.
		/// </summary>
		private static class FormStorage
		{
			private static TQuestionDlgExForm TQuestionDlgExForm;
		}
	} // of 'UiQuestionDlgExFormUnit'
} // of 'UiQuestionDlgExFormUnit.Units'
