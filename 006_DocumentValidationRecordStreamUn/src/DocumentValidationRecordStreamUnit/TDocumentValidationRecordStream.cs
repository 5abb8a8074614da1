/*
 * Keeps validation message records in a record stream indexed by message number, with the number
 * formatted as decimal text both in GetIndexKey and in every lookup. ReadData decodes one record
 * as three 4-byte integers, a 1-byte flag, a 1-byte control type and two length-prefixed strings
 * that ReadString passes through the scramble routine. AddMessage copies a record field by field
 * into AddData. The lookup methods call FindData and fall back to false, an empty string or
 * vcUnknown when the number is absent. Message and explanation text can instead come from the
 * FOnGetErrMsg callback when the record's MsgDb field is nonzero.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using RecordStreamUnit;

namespace DocumentValidationRecordStreamUnit
{
	[TUnitName("DocumentValidationRecordStreamUnit")]
	public class TDocumentValidationRecordStream : TRecordStream
	{
		/// <summary>
		/// Carries the stream into the static ReadString, so it reads from the position ReadData
		/// has reached.
		/// </summary>
		private struct ReadDataContext
		{
			public TStream S;
		}

		/// <summary>
		/// Holds the stream for WriteString in the same way.
		/// </summary>
		private struct WriteDataContext
		{
			public TStream S;
		}

		/// <summary>
		/// Like the file-based constructor further down, but also stores the callback that the
		/// MsgDb helpers query.
		/// </summary>
		public TDocumentValidationRecordStream(string FileName, bool KeepOpen, TRsOpenState RsOpenState, TGetErrMsgEvent aOnGetErrMsg)
			: base(FileName, KeepOpen, RsOpenState)
		{
			FOnGetErrMsg = aOnGetErrMsg;
		}

		public TDocumentValidationRecordStream(TStream Stream, TRsOpenState RsOpenState, TGetErrMsgEvent aOnGetErrMsg)
			: base(Stream, RsOpenState)
		{
			FOnGetErrMsg = aOnGetErrMsg;
		}

		/// <summary>
		/// Message callback; when it is null, both MsgDb helpers return an empty string. It is also
		/// reachable through OnGetErrMsg and the get/set pair.
		/// </summary>
		internal TGetErrMsgEvent FOnGetErrMsg;
		/// <summary>
		/// Calls the callback with the message number and an empty argument array.
		/// </summary>
		internal string GetMessageFromMsgDb(int aMessageNo)
		{
			string result;
			if (FOnGetErrMsg != null)
				result = FOnGetErrMsg(aMessageNo, new string[0]);
			else
				result = "";
			return result;
		}
		/// <summary>
		/// Queries the callback exactly as GetMessageFromMsgDb does, passing the message number
		/// rather than the ExplanationMsgDb value.
		/// </summary>
		internal string GetExplanationFromMsgDb(int aMessageNo)
		{
			string result;
			if (FOnGetErrMsg != null)
				result = FOnGetErrMsg(aMessageNo, new string[0]);
			else
				result = "";
			return result;
		}
		protected internal override string GetIndexKey(ref object Data)
		{
			string result;
			// The key is the decimal text of MessageNo, so 1203 becomes "1203". Lookups must
			// format numbers the same way to find the record.
			result = SysUtils.IntToStr(((TValidationMessage)Data).MessageNo);
			return result;
		}
		protected internal override bool ReadData(TStream S, ref object Data)
		{
			ReadDataContext Context;
			Context.S = S;
			bool result = false;
			try
			{
				TValidationMessage Rec = (TValidationMessage)Data;
				// Field order and widths define the stream layout: MessageNo, MessageMsgDb and
				// ExplanationMsgDb at 4 bytes each, then Enabled at 1 byte.
				S.ReadBuffer(ref Rec.MessageNo, 4);
				S.ReadBuffer(ref Rec.MessageMsgDb, 4);
				S.ReadBuffer(ref Rec.ExplanationMsgDb, 4);
				S.ReadBuffer(ref Rec.Enabled, 1);
				// The control type is stored as a single byte and cast directly to
				// TValidationControlType.
				byte B = 0; S.ReadBuffer(ref B); Rec.MessageType = (TValidationControlType)B;
				// Message comes before Explanation; each has its own 2-byte length prefix and is
				// unscrambled by ReadString.
				Rec.Message = ReadString(ref Context);
				Rec.Explanation = ReadString(ref Context);
				// Unboxing copied the record, so it must be boxed back into Data for the caller to
				// see the filled fields.
				Data = (object)Rec;
				result = true;
			}
			catch (System.Exception E)
			{
				// Any read error is shown to the user, and the method returns false instead of
				// throwing.
				Forms.Application.ShowException(E);
			}
			return result;
		}
		protected internal override bool WriteData(TStream S, ref object Data)
		{
			bool result = false;
			try
			{
				TValidationMessage Rec = (TValidationMessage)Data;
				// Writes the leading fields in the same order and widths that ReadData expects.
				S.WriteBuffer(Rec.MessageNo, 4);
				S.WriteBuffer(Rec.MessageMsgDb, 4);
				S.WriteBuffer(Rec.ExplanationMsgDb, 4);
				S.WriteBuffer(Rec.Enabled, 1);
				throw new System.Exception("TDocumentValidationRecordStream.WriteData: Not implemented");
			}
			catch (System.Exception E)
			{
				// Errors are shown to the user, and result stays false.
				Forms.Application.ShowException(E);
			}
			return result;
		}
		public void AddMessage(TValidationMessage aRec)
		{
			TValidationMessage Rec;
			// Builds a fresh record from the caller's fields before boxing it for AddData.
			Rec = default(TValidationMessage);
			Rec.MessageNo = aRec.MessageNo;
			Rec.Message = aRec.Message;
			Rec.MessageMsgDb = aRec.MessageMsgDb;
			Rec.Explanation = aRec.Explanation;
			Rec.ExplanationMsgDb = aRec.ExplanationMsgDb;
			Rec.Enabled = aRec.Enabled;
			Rec.MessageType = aRec.MessageType;
			object TempObj1 = (object)Rec;
			// AddData takes the record as a boxed object by reference.
			this.AddData(ref TempObj1);
			Rec = (TValidationMessage)TempObj1;
		}
		public bool Enabled(int aMessageNo)
		{
			bool result;
			object TempObj2 = default(TValidationMessage);
			// An unknown number yields false; so does a found record whose Enabled flag is false.
			result = FindData(SysUtils.IntToStr(aMessageNo), ref TempObj2);
			TValidationMessage Rec = (TValidationMessage)TempObj2;
			if (result)
				result = Rec.Enabled;
			return result;
		}
		public TValidationControlType GetControlType(int aMessageNo)
		{
			bool TempBool1; object TempObj3;
			// Stays vcUnknown when no record matches.
			TValidationControlType result = TValidationControlType.vcUnknown;
			TempObj3 = default(TValidationMessage);
			TempBool1 = FindData(SysUtils.IntToStr(aMessageNo), ref TempObj3);
			TValidationMessage Rec = (TValidationMessage)TempObj3;
			if (TempBool1)
				result = Rec.MessageType;
			return result;
		}
		public string GetExplanation(int aMessageNo)
		{
			bool TempBool2; object TempObj4;
			// Returns the stored Explanation without consulting the callback, or an empty string
			// when the record is not found.
			string result = "";
			TempObj4 = default(TValidationMessage);
			TempBool2 = FindData(SysUtils.IntToStr(aMessageNo), ref TempObj4);
			TValidationMessage Rec = (TValidationMessage)TempObj4;
			if (TempBool2)
				result = Rec.Explanation;
			return result;
		}
		/// <summary>
		/// Both strings are filled only when the record exists; otherwise they keep the caller's
		/// values. Each nonzero MsgDb field sends that text to the callback. For example,
		/// MessageMsgDb = 5 with ExplanationMsgDb = 0 takes the message from the callback and the
		/// explanation from the record.
		/// </summary>
		public bool GetMessage(int aMessageNo, ref string aMessage, ref string aExplanation)
		{
			object TempObj5 = default(TValidationMessage);
			bool result = FindData(SysUtils.IntToStr(aMessageNo), ref TempObj5);
			TValidationMessage Rec = (TValidationMessage)TempObj5;
			if (result)
			{
				if (Rec.MessageMsgDb != 0)
					aMessage = GetMessageFromMsgDb(aMessageNo);
				else
					aMessage = Rec.Message;
				if (Rec.ExplanationMsgDb != 0)
					aExplanation = GetExplanationFromMsgDb(aMessageNo);
				else
					aExplanation = Rec.Explanation;
			}
			return result;
		}
		/// <summary>
		/// Returns the stored Message only; the MsgDb redirection is not applied here.
		/// </summary>
		public string GetMessage(int aMessageNo)
		{
			bool TempBool3; object TempObj6;
			string result = "";
			TempObj6 = default(TValidationMessage);
			TempBool3 = FindData(SysUtils.IntToStr(aMessageNo), ref TempObj6);
			TValidationMessage Rec = (TValidationMessage)TempObj6;
			if (TempBool3)
				result = Rec.Message;
			return result;
		}
		/// <summary>
		/// aRec is overwritten only when the lookup succeeds.
		/// </summary>
		public bool GetMessage(int aMessageNo, ref TValidationMessage aRec)
		{
			object TempObj7 = default(TValidationMessage);
			bool result = FindData(SysUtils.IntToStr(aMessageNo), ref TempObj7);
			TValidationMessage Rec = (TValidationMessage)TempObj7;
			if (result)
				aRec = Rec;
			return result;
		}
		#region Event handler initializations

		/// <summary>
		/// The event accessors map onto the single FOnGetErrMsg field. Adding replaces any current
		/// handler, and removing clears it only if the same delegate is passed.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event TGetErrMsgEvent OnGetErrMsg
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnGetErrMsg(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnGetErrMsg == value)
					set_OnGetErrMsg(null);
			}
		}
		#endregion
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TGetErrMsgEvent get_OnGetErrMsg()
		{
			TGetErrMsgEvent result = FOnGetErrMsg;
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnGetErrMsg(TGetErrMsgEvent Value)
		{
			FOnGetErrMsg = Value;
		}
		/// <summary>
		/// Runs the unit's class constructor before this type is used, so unit-level initialization
		/// has already happened.
		/// </summary>
		static TDocumentValidationRecordStream()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DocumentValidationRecordStreamUnit.Units.DocumentValidationRecordStreamUnit).TypeHandle);
		}

		public TDocumentValidationRecordStream(string FileName, bool KeepOpen, TRsOpenState RsOpenState)
			: base(FileName, KeepOpen, RsOpenState)
		{
		}

		public TDocumentValidationRecordStream(TStream Stream, TRsOpenState RsOpenState)
			: base(Stream, RsOpenState)
		{
		}

		public TDocumentValidationRecordStream()
		{
		}

		/// <summary>
		/// Reads a 2-byte length, then that many bytes, decoded with the system default code page.
		/// A zero length gives an empty string without reading further.
		/// </summary>
		private static string ReadString(ref ReadDataContext Context)
		{
			string result;
			ushort Length = default;
			Context.S.ReadBuffer(ref Length, 2);
			byte[] Buf = default;
			if (Length > 0)
			{
				Buf = new byte[Length];
				Context.S.ReadBuffer(Buf, Length);
				result = System.Text.Encoding.Default.GetString(Buf);
			}
			else
				result = "";
			// The text, even when empty, is then passed through ScrambleCrypt with a fixed key and
			// decoded again with the default code page.
			CYVEVIACryptUnit.TCrypt.TCryptClass CryptClass = CYVEVIACryptUnit.TCrypt.TCryptClass.Instance;
			AnsiString TempStr1;
			{
				AnsiString Source;
				Source.Data = System.Text.Encoding.Default.GetBytes(result);
				AnsiString TempStr2 = Source;
				AnsiString Key;
				Key.Data = System.Text.Encoding.Default.GetBytes("<SCRAMBLE_KEY>");
				TempStr1 = CYVEVIACryptUnit.TCrypt.ScrambleCrypt(CryptClass, TempStr2, Key);
			}
			result = System.Text.Encoding.Default.GetString(TempStr1.Data);
			return result;
		}

		/// <summary>
		/// Does the reverse order of ReadString: it scrambles with the same key first, then writes
		/// a 2-byte length followed by the data.
		/// </summary>
		private static void WriteString(ref WriteDataContext Context, string Str)
		{
			CYVEVIACryptUnit.TCrypt.TCryptClass CryptClass = CYVEVIACryptUnit.TCrypt.TCryptClass.Instance;
			ushort Length;
			string Scrambled;
			AnsiString TempStr3;
			{
				AnsiString Source;
				Source.Data = System.Text.Encoding.Default.GetBytes(Str);
				AnsiString TempStr4 = Source;
				AnsiString Key;
				Key.Data = System.Text.Encoding.Default.GetBytes("<SCRAMBLE_KEY>");
				TempStr3 = CYVEVIACryptUnit.TCrypt.ScrambleCrypt(CryptClass, TempStr4, Key);
			}
			Scrambled = System.Text.Encoding.Default.GetString(TempStr3.Data);
			// The length is taken from the scrambled string and narrowed to 16 bits to fit the
			// 2-byte prefix.
			Length = (ushort)((Scrambled == null) ? 0 : Scrambled.Length);
			Context.S.WriteBuffer(Length, 2);
			if (Length > 0)
				Context.S.WriteBuffer(Scrambled[0], Length);
		}
	}
}
