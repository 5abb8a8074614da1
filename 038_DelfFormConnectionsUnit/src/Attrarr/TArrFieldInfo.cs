/*
 * Reads and writes a binary attribute file of form-field records, plus a companion SRU stream.
 * OpenAttrArrFile works out both file paths. In read mode it loads every record from the main file
 * into FArrInfoList and closes that file again; in write mode it opens both files so WriteRec and
 * WriteSRURec can append to them. FieldInfo and SRUInfo are shared working records: a caller fills
 * FieldInfo, AssignSruInfoRec copies parts of it into SRUInfo, and the write methods serialise
 * whatever those records hold at that moment. FormExist searches the loaded list by halving, so it
 * relies on the list being ordered the same way Formcomp compares.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using CyveviaSystemUtils;
using Borland.Vcl.Units;
using DelfModelManagerTypes;
using CtlSru;
namespace Attrarr
{
	public partial class TArrFieldInfo : IDisposable
	{
		/// <summary>
		/// Stream on the main attribute file, used by WriteRec, WriteString, ReadString and
		/// ReadAllFields, so it must be open before any of them runs.
		/// </summary>
		internal TFileStream FFS;
		internal TStream SRUStream;
		internal Text DebugFileHandle;
		/// <summary>
		/// Guards FFS: OpenAttrArrFile does nothing while this is true, and CloseAttrArrFile frees
		/// FFS only when it is true.
		/// </summary>
		internal bool FileIsOpen;
		internal ushort OldPageNo;
		internal TArrInfoList FArrInfoList;
		internal TSRUInfoRec SRUInfo;
		public TFieldInfoRec FieldInfo;
		public TSRUCtrl SRUCtrl;
		protected internal bool Disposed_;
		/// <summary>
		/// Serialises FieldInfo to FFS in a fixed order with fixed widths (2 bytes for PageNo and
		/// FieldNo, 1 byte for flags and ModuleNo, 4 bytes for most numbers), so any change to the
		/// order or widths changes the file format that a reader must follow.
		/// </summary>
		internal void WriteRec()
		{
			WriteString(FieldInfo.FormName);
			WriteString(FieldInfo.PageName);
			FFS.WriteBuffer(FieldInfo.PageNo, 2);
			FFS.WriteBuffer(FieldInfo.SruCode, 4);
			FFS.WriteBuffer(FieldInfo.AttributeNumber, 4);
			FFS.WriteBuffer(FieldInfo.ZeroAddress, 4);
			FFS.WriteBuffer(FieldInfo.VisibleAddress, 4);
			FFS.WriteBuffer(FieldInfo.VisibleFormula, 1);
			FFS.WriteBuffer(FieldInfo.EnableAddress, 4);
			FFS.WriteBuffer(FieldInfo.EnableFormula, 1);
			FFS.WriteBuffer(FieldInfo.TypeTag, 4);
			WriteString(Borland.Delphi.Units.System.__n433a4fb8f6cf7cb9320e9275(FieldInfo.FieldName));
			FFS.WriteBuffer(FieldInfo.FieldNo, 2);
			FFS.WriteBuffer(FieldInfo.Decimals, 4);
			FFS.WriteBuffer(FieldInfo.ShowMaxDecIfAnyDecimals, 1);
			FFS.WriteBuffer(FieldInfo.Length, 4);
			FFS.WriteBuffer(FieldInfo.DateRule, 4);
			// Packs six style flags into one byte, one bit each: positive-only 1, no-zero 2,
			// no-thousand 4, summation 8, show-decimals 16, opposite alignment 32; for example
			// fsNoZero plus fsSummation is written as 2 + 8 = 10.
			byte Z = 0;
			if ((FieldInfo.Style & TFieldStyles.fsPositiveOnly) != 0)
			{
				Z = (byte)((uint)Z + 1u);
			}
			if ((FieldInfo.Style & TFieldStyles.fsNoZero) != 0)
			{
				Z = (byte)((uint)Z + 2u);
			}
			if ((FieldInfo.Style & TFieldStyles.fsNoThousand) != 0)
			{
				Z = (byte)((uint)Z + 4u);
			}
			if ((FieldInfo.Style & TFieldStyles.fsSummation) != 0)
			{
				Z = (byte)((uint)Z + 8u);
			}
			if ((FieldInfo.Style & TFieldStyles.fsShowDec) != 0)
			{
				Z = (byte)((uint)Z + 16u);
			}
			if ((FieldInfo.Style & TFieldStyles.fsAlignOpposit) != 0)
			{
				Z = (byte)((uint)Z + 32u);
			}
			FFS.WriteBuffer(Z, 1);
			FFS.WriteBuffer(FieldInfo.IsEndless, 1);
			WriteString(FieldInfo.EndlessName);
			FFS.WriteBuffer(FieldInfo.ModuleNo, 1);
			FFS.WriteBuffer(FieldInfo.IsDc, 1);
			FFS.WriteBuffer(FieldInfo.LineSpacing, 4);
			WriteString(FieldInfo.FieldLongIdent);
			WriteString(FieldInfo.ToggleTrue);
			WriteString(FieldInfo.ToggleFalse);
			WriteString(FieldInfo.TemplateName);
		}
		/// <summary>
		/// Writes SRUInfo to SRUStream as form id (short string), SRU code (4 bytes), page index (1
		/// byte), field number (4 bytes), format type (short string) and type tag (4 bytes);
		/// AssignSruInfoRec has to run first for SRUInfo to match the current FieldInfo.
		/// </summary>
		internal void WriteSRURec()
		{
			TStream sRUStream = SRUStream;
			ShortString s;
			s.Data = SRUInfo.FormID;
			CyveviaSystemUtils.TStreamHelper.WriteShortString(sRUStream, s);
			SRUStream.WriteBuffer(SRUInfo.SruCode, 4);
			SRUStream.WriteBuffer(SRUInfo.PageIndex, 1);
			SRUStream.WriteBuffer(SRUInfo.FieldNo, 4);
			TStream sRUStream2 = SRUStream;
			ShortString s2 = default(ShortString);
			s2.Data = SRUInfo.SruFormatType.Data;
			CyveviaSystemUtils.TStreamHelper.WriteShortString(sRUStream2, s2);
			SRUStream.WriteBuffer(SRUInfo.TypeTag, 4);
		}
		internal void WriteString(string S)
		{
			CyveviaSystemUtils.TStreamHelper.WriteString(FFS, S);
		}
		internal string ReadString()
		{
			string result = CyveviaSystemUtils.TStreamHelper.ReadString(FFS);
			return result;
		}
		/// <summary>
		/// Reads records until the position reaches the stream size, so an empty file adds nothing;
		/// entries already in FArrInfoList are kept, not cleared.
		/// </summary>
		internal void ReadAllFields()
		{
			while (FFS.Position < FFS.Size)
			{
				FArrInfoList.Add(ReadRec());
			}
		}
		/// <summary>
		/// Fills SRUInfo from FieldInfo and SRUCtrl, so SRUCtrl must be assigned before this is
		/// called.
		/// </summary>
		internal void AssignSruInfoRec()
		{
			ref byte[] Data = ref SRUInfo.FormID;
			byte[] Result = new byte[256];
			Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref Result, 255, FieldInfo.FormName);
			Borland.Delphi.Units.System.__n11de0bb93e63e39de11bec31(ref Data, Result, 18);
			SRUInfo.SruCode = SRUCtrl.SRUCode;
			string pageName = FieldInfo.PageName;
			int offset = 4;
			string pageName2 = FieldInfo.PageName;
			// The page number is parsed with StrToInt from the part of PageName beginning at
			// offset 4, so a page name without a number there makes StrToInt raise.
			int num = SysUtils.StrToInt(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(pageName, offset, pageName2?.Length ?? 0));
			// The cast to uint rejects negatives as well: -1 becomes a value far above 255, so
			// only 0..255 reaches the byte PageIndex.
			if ((uint)num > 255u)
			{
				throw (Exception)Borland.Delphi.Units.System.__na1153d6ed83f190856326b55();
			}
			SRUInfo.PageIndex = (byte)num;
			SRUInfo.FieldNo = FieldInfo.FieldNo;
			ref byte[] Data2 = ref SRUInfo.SruFormatType.Data;
			Result = new byte[256];
			Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref Result, 255, SRUCtrl.SkatteverketTypeAsString);
			Borland.Delphi.Units.System.__n11de0bb93e63e39de11bec31(ref Data2, Result, 30);
			SRUInfo.TypeTag = FieldInfo.TypeTag;
		}
		/// <summary>
		/// Starts closed with an empty list that this object owns and frees in Dispose.
		/// </summary>
		public TArrFieldInfo()
		{
			SRUInfo.__Initialize__();
			FieldInfo.__Initialize__();
			FileIsOpen = false;
			OldPageNo = 0;
			FArrInfoList = new TArrInfoList();
		}
		/// <summary>
		/// Frees the list only once, and later calls do nothing; FFS and SRUStream are not touched
		/// here.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FArrInfoList.Free();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Returns false when opening or reading fails, because the exception is caught below; it
		/// also sets the unit-wide debug switch that every debug branch in this class checks.
		/// </summary>
		public bool OpenAttrArrFile([In] string FilePath, TOpenType OpenType, bool UseDebug)
		{
			Attrarr.Units.Attrarr.DebugOutPut = UseDebug;
			bool result = true;
			string text;
			string text2;
			// A FilePath that is not an existing file is taken as a folder holding AttrArr.mbg; in
			// both cases SRUEX.Arr is taken from the same folder as the main file.
			if (!SysUtils.FileExists(FilePath))
			{
				text = SysUtils.IncludeTrailingPathDelimiter(FilePath) + "AttrArr.mbg";
				text2 = SysUtils.IncludeTrailingPathDelimiter(FilePath) + "SRUEX.Arr";
			}
			else
			{
				text = FilePath;
				text2 = SysUtils.IncludeTrailingPathDelimiter(SysUtils.ExtractFilePath(FilePath)) + "SRUEX.Arr";
			}
			// A second call while FFS is open returns true without reopening anything.
			if (!FileIsOpen)
			{
				try
				{
					if (Attrarr.Units.Attrarr.DebugOutPut)
					{
						Borland.Delphi.Units.System.__na044272106ae1f054dd32890(ref DebugFileHandle, SysUtils.ChangeFileExt(text, ".dbg"));
					}
					switch (OpenType)
					{
					// Read mode loads all records and then closes the main file straight away, so
					// FileIsOpen ends up false and only SRUStream stays open.
					case TOpenType.otRead:
						FFS = new TFileStream(text, (ushort)0);
						FileIsOpen = true;
						// On a read error the file is closed before rethrowing, and the outer
						// catch then turns the error into a false result.
						try
						{
							ReadAllFields();
						}
						catch
						{
							CloseAttrArrFile();
							throw;
						}
						if (Attrarr.Units.Attrarr.DebugOutPut)
						{
							Borland.Delphi.Units.System.__n35bc455062a619f2579e4bdf(DebugFileHandle);
							Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
						}
						CloseAttrArrFile();
						SRUStream = new TFileStream(text2, (ushort)0);
						break;
					// Write mode keeps both streams open for later WriteRec and WriteSRURec calls;
					// FileIsOpen is set only once both have opened.
					case TOpenType.otWrite:
						FFS = new TFileStream(text, (ushort)65535);
						SRUStream = new TFileStream(text2, (ushort)65535);
						FileIsOpen = true;
						if (Attrarr.Units.Attrarr.DebugOutPut)
						{
							Borland.Delphi.Units.System.__n7dd30df0ee08fa2fa5829c2f(DebugFileHandle);
							Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
						}
						break;
					}
				}
				catch (Exception ex)
				{
					// Any failure in this block, including one rethrown from the read branch, ends
					// here and is reported only through the false return value.
					object wrappedException = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex);
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = wrappedException;
					result = false;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				}
			}
			return result;
		}
		/// <summary>
		/// Frees FFS and sets it to null; returns true when nothing was open, and leaves SRUStream
		/// as it is.
		/// </summary>
		public bool CloseAttrArrFile()
		{
			bool result = true;
			if (FileIsOpen)
			{
				try
				{
					object obj = FFS;
					global::Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj);
					FFS = obj as TFileStream;
					FileIsOpen = false;
					if (Attrarr.Units.Attrarr.DebugOutPut)
					{
						Borland.Delphi.Units.System.__nd73bff9837e11f3bfecdee3e(DebugFileHandle);
						Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
					}
				}
				catch (Exception ex)
				{
					object wrappedException = ((ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex);
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = wrappedException;
					result = false;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				}
			}
			return result;
		}
		/// <summary>
		/// Compares Formid with each probed entry's form name after trimming and upper-casing only
		/// the entry side. With an empty list num2 starts at -1, so the loop never runs and the
		/// result is false.
		/// </summary>
		public bool FormExist([In] string Formid)
		{
			int num = 0;
			int num2 = FArrInfoList.Count - 1;
			bool result = false;
			TFieldInfoRec resultData = default(TFieldInfoRec);
			resultData.__Initialize__();
			while (num <= num2 && !result)
			{
				// Midpoint of the current range; for example bounds 0 and 9 give 4.
				int num3 = (num + num2) >> 1;
				resultData = FArrInfoList.GetFieldInfo(num3);
				resultData.jx();
				string formName = resultData.FormName;
				string s = SysUtils.UpperCase(SysUtils.Trim(formName));
				ShortString m;
				byte[] Result = new byte[256];
				Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref Result, 255, Formid);
				m.Data = Result;
				ShortString k = m;
				ShortString l;
				Result = new byte[256];
				Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref Result, 255, s);
				l.Data = Result;
				if (Attrarr.Units.Attrarr.Formcomp(k, l) == 0)
				{
					result = true;
				}
				else
				{
					ShortString m2;
					Result = new byte[256];
					Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref Result, 255, Formid);
					m2.Data = Result;
					ShortString right = m2;
					ShortString l2;
					Result = new byte[256];
					Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref Result, 255, s);
					l2.Data = Result;
					// A negative comparison is taken to mean that Formid orders before this entry,
					// so the upper bound moves below the midpoint; otherwise the lower bound moves
					// above it.
					if (Attrarr.Units.Attrarr.Formcomp(right, l2) < 0)
					{
						num2 = num3 - 1;
					}
					else
					{
						num = num3 + 1;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Builds the page name as "sid" followed by the page number (page 2 gives "sid2") and
		/// returns true unless GetAttributeFromField returns -1. The caller's record goes by ref
		/// and shadows the FieldInfo field of the same name.
		/// </summary>
		public bool GetFieldInfo([In] string FormId, int Page, int Field, ref TFieldInfoRec FieldInfo)
		{
			Text Handle = default(Text);
			ShortString k;
			byte[] Result = new byte[256];
			Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref Result, 255, FormId);
			k.Data = Result;
			ShortString i = k;
			ShortString j;
			Result = new byte[256];
			Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref Result, 255, "sid" + SysUtils.IntToStr(Page));
			j.Data = Result;
			ShortString l = j;
			// Field numbers outside 0..65535, negatives included, raise instead of being cut down
			// to ushort.
			if ((uint)Field > 65535u)
			{
				throw (Exception)Borland.Delphi.Units.System.__na1153d6ed83f190856326b55();
			}
			return GetAttributeFromField(i, l, (ushort)Field, ref FieldInfo, ref Handle) != -1;
		}
		/// <summary>
		/// Resets the record passed in, not the FieldInfo field. FieldName is emptied by zeroing
		/// its first element, and ModuleNo is set to 68, not 0.
		/// </summary>
		public void ClearFieldInfo(ref TFieldInfoRec FieldInfo)
		{
			FieldInfo.FormName = "";
			FieldInfo.PageName = "";
			FieldInfo.FieldName[0] = 0;
			FieldInfo.EndlessName = "";
			FieldInfo.TemplateName = "";
			FieldInfo.PageNo = 0;
			FieldInfo.SruCode = 0;
			FieldInfo.AttributeNumber = 0;
			FieldInfo.ZeroAddress = 0u;
			FieldInfo.VisibleAddress = 0u;
			FieldInfo.VisibleFormula = false;
			FieldInfo.EnableAddress = 0u;
			FieldInfo.EnableFormula = false;
			FieldInfo.FieldNo = 0;
			FieldInfo.Decimals = 0;
			FieldInfo.ShowMaxDecIfAnyDecimals = false;
			FieldInfo.Length = 0;
			FieldInfo.DateRule = 0;
			FieldInfo.ModuleNo = 68;
			FieldInfo.TypeTag = 0u;
			FieldInfo.Style = (TFieldStyles)0;
			FieldInfo.IsEndless = false;
			FieldInfo.IsDc = false;
		}
		/// <summary>
		/// Acts only when the debug switch is on; otherwise FileHandle is left as it was.
		/// </summary>
		public void OpenDumpFile([In] string FName, ref Text FileHandle)
		{
			if (Attrarr.Units.Attrarr.DebugOutPut)
			{
				Borland.Delphi.Units.System.__na044272106ae1f054dd32890(ref FileHandle, FName);
				Borland.Delphi.Units.System.__n7dd30df0ee08fa2fa5829c2f(FileHandle);
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
			}
		}
		public void CloseDumpFile(ref Text FileHandle)
		{
			if (Attrarr.Units.Attrarr.DebugOutPut)
			{
				Borland.Delphi.Units.System.__nd73bff9837e11f3bfecdee3e(FileHandle);
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
			}
		}
		/// <summary>
		/// With debugging on, writes one tab-separated line per loaded record (form name, page
		/// name, field name) to dumpmem.dmp in the executable's folder.
		/// </summary>
		public void DumpMemoryToFile()
		{
			Text F = default(Text);
			TFieldInfoRec resultData = default(TFieldInfoRec);
			resultData.__Initialize__();
			if (Attrarr.Units.Attrarr.DebugOutPut)
			{
				Borland.Delphi.Units.System.__na044272106ae1f054dd32890(ref F, SysUtils.ExtractFilePath(Forms.Application.ExeName) + "dumpmem.dmp");
				Borland.Delphi.Units.System.__n7dd30df0ee08fa2fa5829c2f(F);
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
				int num = 0;
				int num2 = FArrInfoList.Count - 1;
				int num3 = num;
				// Skips the loop for an empty list; num2 is then raised by one so that it works as
				// an exclusive end index.
				if (num2 >= num3)
				{
					num2++;
					do
					{
						resultData = FArrInfoList.GetFieldInfo(num3);
						resultData.jx();
						string line = resultData.FormName + "\t" + resultData.PageName + "\t" + Borland.Delphi.Units.System.__n433a4fb8f6cf7cb9320e9275(resultData.FieldName);
						F.WriteWideString(line, 0).WriteLn();
						Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
						num3 = checked(num3 + 1);
					}
					while (num3 != num2);
				}
				Borland.Delphi.Units.System.__nd73bff9837e11f3bfecdee3e(F);
				Borland.Delphi.Units.System.__n59b97438b7f5db8dad1b3afd();
			}
		}
		/// <summary>
		/// Returns the list that this object owns and frees in Dispose.
		/// </summary>
		[Browsable(false)]
		public TArrInfoList ArrInfoList
		{
			get
			{
				TArrInfoList result = FArrInfoList;
				return result;
			}
		}
		/// <summary>
		/// For example ("Visible", false) gives "Visible: False".
		/// </summary>
		private static string FormatBoolean([In] string aName, bool aValue)
		{
			string result;
			if (aValue)
			{
				result = aName + ": True";
			}
			else
			{
				result = aName + ": False";
			}
			return result;
		}
		/// <summary>
		/// This method and the ones after it forward to TObjectHelper with this instance or the
		/// given Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethod((ushort)4u)]
		public static string ClassName(ff Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod((ushort)4u)]
		public static bool ClassNameIs(ff Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod((ushort)4u)]
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b ClassParent(ff Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod((ushort)4u)]
		public static Type ClassInfo(ff Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod((ushort)4u)]
		public static bool InheritsFrom(ff Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod((ushort)4u)]
		public static MemberInfo MethodAddress(ff Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod((ushort)4u)]
		public static string MethodName(ff Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Makes the Attrarr unit's static constructor run before this class is first used.
		/// </summary>
		static TArrFieldInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Attrarr.Units.Attrarr).TypeHandle);
		}
	}
}
