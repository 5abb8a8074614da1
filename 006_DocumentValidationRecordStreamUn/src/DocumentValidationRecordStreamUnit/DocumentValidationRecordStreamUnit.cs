/*
 * Defines a validation message record: a severity enum, a callback that builds message text from a
 * message number and arguments, and a struct holding message and explanation text with their
 * number fields, an enabled flag and a type. The static tag array gives a display name for each
 * severity.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace DocumentValidationRecordStreamUnit
{
	/// <summary>Represents the TValidationControlType enumerated type</summary>
	[TUnitName("DocumentValidationRecordStreamUnit")]
	public enum TValidationControlType : byte
	{
		vcWarning = 0,
		vcHint = 1,
		vcUnknown = 2
	}
	
	[TUnitName("DocumentValidationRecordStreamUnit")]
	public delegate string TGetErrMsgEvent(int MsgID, params string[] Args);
	
	[StructLayout(LayoutKind.Auto), TUnitName("DocumentValidationRecordStreamUnit")]
	public struct TValidationMessage
	{
		public int MessageNo;
		public string Message;
		public int MessageMsgDb;
		public string Explanation;
		public int ExplanationMsgDb;
		public bool Enabled;
		public TValidationControlType MessageType;
	}
}

namespace DocumentValidationRecordStreamUnit.Units
{
	public sealed class DocumentValidationRecordStreamUnit
	{
		/// <summary>
		/// The tags follow the enum's byte values, so indexing with (int)vcHint gives "Hint".
		/// </summary>
		public static readonly string[] ValidationMessageTypeTagStringArray = new[] { "Warning", "Hint", "Unknown" };
		
		static DocumentValidationRecordStreamUnit()
		{
		}
		
		public static void __Init() {}
	}
}
