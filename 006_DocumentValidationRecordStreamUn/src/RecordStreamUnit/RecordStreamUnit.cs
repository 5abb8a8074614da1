/*
 * Stores keyed records in one stream: subclasses write and read each record and supply its key,
 * while TRecordStream keeps a list of key and position pairs. In write mode the constructor writes
 * a header, each AddData notes the stream position and appends a record, and EndAdd rewrites the
 * header and appends the sorted index after the last record. In read mode the constructor reads
 * the header and loads the index into memory, and FindData seeks to a found record. Open and Close
 * create and free a file stream on demand unless FKeepOpen holds it.
 */
using System;
using System.ComponentModel;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using SortedObjectListUnit;
using static Borland.Vcl.Units.Forms;

namespace RecordStreamUnit
{
	/// <summary>Represents the TRsOpenState enumerated type</summary>
	[TUnitName("RecordStreamUnit")]
	public enum TRsOpenState : byte
	{
		rsOpenRead,
		rsOpenWrite
	}
	
	[TUnitName("RecordStreamUnit")]
	public abstract class TRecordStream : IDisposable
	{
		internal TSortedObjectList FIndexList;
		internal int FIndexListPos;
		internal TRsOpenState FRsOpenState;
		internal TStream FStream;
		internal string FFileName;
		internal bool FKeepOpen;
		internal int FReadItemsCount;
		protected internal bool Disposed_;
		
		public TRecordStream()
		{
		}
		
		public TRecordStream(string FileName, bool KeepOpen, TRsOpenState RsOpenState)
		{
			Init(null, FileName, KeepOpen, RsOpenState);
		}
		
		public TRecordStream(TStream Stream, TRsOpenState RsOpenState)
		{
			Init(Stream, "", true, RsOpenState);
		}
		
		/// <summary>
		/// FKeepOpen is cleared first so that Close really frees the stream, including one handed
		/// to the stream constructor.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FKeepOpen = false;
				Close();
				FIndexList.Free();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// With FKeepOpen set, the stream and its position survive between calls; otherwise each
		/// Open builds a new file stream.
		/// </summary>
		internal void Close()
		{
			if (!FKeepOpen)
			{
				TObjectHelper.Free(FStream);
				FStream = null;
			}
		}
		
		public void AddData(ref object Data)
		{
			if (FRsOpenState == TRsOpenState.rsOpenWrite)
			{
				// The position is taken before WriteData, so the entry points at the record's
				// first byte; positions are stored as 4-byte ints.
				FIndexList.Add(new TRecordData(GetIndexKey(ref Data), (int) FStream.Position));
				WriteData(FStream, ref Data);
			}
		}
		
		public void EndAdd()
		{
			if (FRsOpenState == TRsOpenState.rsOpenWrite)
			{
				Open();
				try
				{
					// Records end here, so the index starts at this offset; the header is
					// rewritten with it first, then the position is restored before the index is
					// appended.
					FIndexListPos = (int) FStream.Position;
					DoWriteHeader();
					FStream.Position = FIndexListPos;
					FIndexList.Sort();
					for (int FI = 0; FI <= FIndexList.Count - 1; FI++)
					{
						((TRecordData) FIndexList[FI]).WriteData(FStream);
					}
				}
				finally
				{
					// In write mode FKeepOpen is always true, so this leaves the stream open until
					// Dispose.
					Close();
				}
			}
		}
		
		public bool FindData(string IndexKey, ref object Data)
		{
			bool Result = false;
			TRecordData T = null;
			int I = 0;

			try
			{
				// A probe entry carrying only the key lets Search use IndexListCompare; its
				// position of 0 is not used.
				T = new TRecordData(IndexKey, 0);
				try
				{
					Result = FIndexList.Search(T, ref I);
					if (Result)
					{
						Open();
						try
						{
							FStream.Position = ((TRecordData) (FIndexList[I])).StreamPos;
							Result = ReadData(FStream, ref Data);
						}
						finally
						{
							Close();
						}
					}
				}
				finally
				{
					T.Free();
				}
			}
			catch (Exception E)
			{
				// Any exception, including one from ReadData, is shown to the user and reported as
				// not found.
				Result = false;
				Application.ShowException(E);
			}
			return Result;
		}
		
		internal void DoReadHeader()
		{
			Open();
			try
			{
				ReadHeader(FStream);
			}
			finally
			{
				Close();
			}
		}
		
		internal void DoWriteHeader()
		{
			Open();
			try
			{
				WriteHeader(FStream);
			}
			finally
			{
				Close();
			}
		}
		
		internal void Init(TStream Stream, string FileName, bool KeepOpen, TRsOpenState RsOpenState)
		{
			TMemoryStream TS = null;

			FIndexList = new TSortedObjectList(new TCompareEvent(IndexListCompare));
			// Entries are added unsorted while loading; sorting is switched on only after the
			// whole index is read.
			FIndexList.Sorted = false;
			FIndexList.Duplicates = TDuplicates.dupError;
			FStream = Stream;
			FFileName = FileName;
			FRsOpenState = RsOpenState;
			// Write mode forces the stream to stay open, because AddData writes at the current
			// position, which a freed and reopened stream would not keep.
			FKeepOpen = KeepOpen || RsOpenState == TRsOpenState.rsOpenWrite;
			if (RsOpenState == TRsOpenState.rsOpenRead)
			{
				DoReadHeader();
				Open();
				try
				{
					FStream.Position = FIndexListPos;
					TS = new TMemoryStream();
					try
					{
						// Everything from the index position to the end is copied to memory, so
						// the index must be the last thing in the stream.
						TS.CopyFrom(FStream, FStream.Size - FStream.Position);
						TS.Position = 0;
						// The count comes from the header; each entry takes 2 + L + 4 bytes, so a
						// 3-byte key uses 9.
						for (int I = 1, __stop = FReadItemsCount; I <= __stop; I++)
						{
							TRecordData T = default(TRecordData);
							
							T = new TRecordData("", 0);
							T.ReadData(TS);
							FIndexList.Add(T);
						}
						FIndexList.Sorted = true;
					}
					finally
					{
						TS.Free();
					}
				}
				finally
				{
					Close();
				}
			}
			else
			{
				// Writes a header with a count of 0 and an index position of 0, which reserves the
				// 12 header bytes ahead of the first record.
				DoWriteHeader();
			}
		}
		
		internal void Open()
		{
			// A stream passed to the constructor is used as is; only the file-name path creates a
			// TFileStream, with one mode for reading and another for writing.
			if (null == FStream)
			{
				if (FRsOpenState == TRsOpenState.rsOpenRead)
				{
					FStream = new TFileStream(FFileName, 64);
				}
				else
				{
					FStream = new TFileStream(FFileName, 0xffff);
				}
			}
		}
		
		internal int IndexListCompare(object Item1, object Item2)
		{
			// The comparison ignores case, so a lookup for "abc" matches a key stored as "ABC".
			return Borland.Vcl.Units.SysUtils.AnsiCompareText(((TRecordData) Item1).IndexKey, ((TRecordData) Item2).IndexKey);
		}
		
		protected internal abstract string GetIndexKey(ref object Data);
		
		protected internal abstract bool ReadData(TStream S, ref object Data);
		
		/// <summary>
		/// The header is three 4-byte ints at offset 0: version, entry count and index position;
		/// the version is read only to move past it.
		/// </summary>
		protected internal virtual void ReadHeader(TStream S)
		{
			S.Position = 0;
			int V = default(int);
			S.ReadBuffer(ref V, 4);
			S.ReadBuffer(ref FReadItemsCount, 4);
			S.ReadBuffer(ref FIndexListPos, 4);
		}
		
		protected internal abstract bool WriteData(TStream S, ref object Data);
		
		protected internal virtual void WriteHeader(TStream S)
		{
			int V = 0;

			S.Position = 0;
			V = RecordStreamUnit.Units.RecordStreamUnit.rsCurrentVersion;
			S.WriteBuffer(V, 4);
			// Before EndAdd, the count and FIndexListPos are still 0; EndAdd writes the real
			// values.
			V = FIndexList.Count;
			S.WriteBuffer(V, 4);
			S.WriteBuffer(FIndexListPos, 4);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}

	[TUnitName("RecordStreamUnit")]
	internal class TRecordData
	{
		internal string FIndexKey;
		internal int FStreamPos;
		
		public TRecordData(string aIndexKey, int aStreamPos)
		{
			FIndexKey = aIndexKey;
			FStreamPos = aStreamPos;
		}
		
		[Browsable(false)]
		public string IndexKey
		{
			get
			{
				return FIndexKey;
			}
		}
		
		[Browsable(false)]
		public int StreamPos
		{
			get
			{
				return FStreamPos;
			}
		}
		
		/// <summary>
		/// The layout is a 2-byte length, then that many key bytes decoded with Encoding.Default,
		/// then the 4-byte stream position; a length of 0 gives an empty key.
		/// </summary>
		internal void ReadData(TStream S)
		{
			byte[] Tmp = new byte[] { };
			ushort L = default(ushort);

			S.ReadBuffer(ref L, 2);
			if (L > 0)
			{
				Tmp = new byte[(L >= 0 ? L : 0)];
				S.ReadBuffer(Tmp, L);
				FIndexKey = Encoding.Default.GetString(Tmp);
			}
			else
			{
				FIndexKey = "";
			}
			S.ReadBuffer(ref FStreamPos, 4);
		}
		
		internal void WriteData(TStream S)
		{
			ushort L = 0;
			byte[] Tmp = new byte[] { };

			// The length is taken from the encoded byte count and truncated to 16 bits; key bytes
			// written must match it for ReadData to stay aligned.
			if (FIndexKey != null)
			{
				// A null key leaves Tmp empty and is written as length 0, which ReadData reads
				// back as an empty string.
				Tmp = Borland.Delphi.Units.System.BytesOf(FIndexKey);
			}
			L = (ushort) Tmp.Length;
			S.WriteBuffer(L, 2);
			if (L > 0)
			{
				S.WriteBuffer(Tmp, L);
			}
			S.WriteBuffer(FStreamPos, 4);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}
