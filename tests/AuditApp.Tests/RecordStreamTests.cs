/*
 * Tests the record stream format in two ways. A string subclass of TRecordStream writes records
 * keyed by the text before '=', which FindData then searches. A validation message file is built
 * byte by byte and read with TDocumentValidationRecordStream. In that layout, a 12-byte header of
 * three ints (1, 2 and the index position) is written last, after the records and an index of
 * length-prefixed keys with their record positions.
 */
using System.IO;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIACryptUnit;
using DocumentValidationRecordStreamUnit;
using RecordStreamUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class RecordStreamTests
    {
        class TStringRecordStream : TRecordStream
        {
            public TStringRecordStream(string FileName, TRsOpenState State) : base(FileName, false, State) { }
            /// <summary>
            /// The key is the part before the first '=', so "apple=1" is indexed under "apple".
            /// </summary>
            protected internal override string GetIndexKey(ref object Data) { return ((string)Data).Split('=')[0]; }
            protected internal override bool WriteData(TStream S, ref object Data)
            {
                byte[] B = Encoding.UTF8.GetBytes((string)Data);
                // A 4-byte length, then the UTF-8 bytes; ReadData reads them back in that order.
                S.WriteBuffer(B.Length, 4);
                S.WriteBuffer(B, B.Length);
                return true;
            }
            protected internal override bool ReadData(TStream S, ref object Data)
            {
                int L = 0;
                S.ReadBuffer(ref L, 4);
                byte[] B = new byte[L];
                S.ReadBuffer(B, L);
                Data = Encoding.UTF8.GetString(B);
                return true;
            }
        }

        [Fact]
        public void AddDataAndEndAddWriteARecordFileThatFindDataSearches()
        {
            string F = Path.GetTempFileName();
            try
            {
                TStringRecordStream W = new TStringRecordStream(F, TRsOpenState.rsOpenWrite);
                // Added out of key order; EndAdd must follow the last AddData before the file is
                // opened for reading.
                foreach (string S in new[] { "pear=3", "apple=1", "fig=2" })
                {
                    object D = S;
                    W.AddData(ref D);
                }
                W.EndAdd();
                W.Free();

                TStringRecordStream R = new TStringRecordStream(F, TRsOpenState.rsOpenRead);
                object Found = null;
                // Keys match regardless of case, so "APPLE" finds the record stored under apple.
                Assert.True(R.FindData("APPLE", ref Found));
                Assert.Equal("apple=1", Found);
                Assert.True(R.FindData("pear", ref Found));
                Assert.Equal("pear=3", Found);
                // A missing key returns false rather than throwing.
                Assert.False(R.FindData("plum", ref Found));
                R.Free();
            }
            finally
            {
                File.Delete(F);
            }
        }

        /// <summary>
        /// Writes a 2-byte length, then the bytes ScrambleCrypt returns for the string, the form
        /// the validation stream reads its texts in.
        /// </summary>
        static void WriteStr(BinaryWriter W, string S)
        {
            AnsiString Src, Key;
            Src.Data = Encoding.Default.GetBytes(S);
            Key.Data = Encoding.Default.GetBytes("<SCRAMBLE_KEY>");
            byte[] B = TCrypt.ScrambleCrypt(TCrypt.TCryptClass.Instance, Src, Key).Data;
            W.Write((ushort)B.Length);
            W.Write(B);
        }

        /// <summary>A validation message file laid out as TRecordStream and ReadData read it.</summary>
        static byte[] ValidationFile()
        {
            MemoryStream M = new MemoryStream();
            BinaryWriter W = new BinaryWriter(M);
            // Reserves the 12-byte header, which is filled in at the end once the index position
            // is known.
            W.Write(new byte[12]);
            int P1 = (int)M.Position;
            // Record 42: ints 42, 0 and 0, an enabled byte of 1 and the control type, then the
            // message and the explanation.
            W.Write(42); W.Write(0); W.Write(0); W.Write((byte)1); W.Write((byte)TValidationControlType.vcHint);
            WriteStr(W, "Balance does not match");
            WriteStr(W, "Check the opening balance.");
            int P2 = (int)M.Position;
            // Record 7 sets its second int to 1 and its enabled byte to 0; the asserts show that
            // its message then comes from the handler and that it is disabled.
            W.Write(7); W.Write(1); W.Write(0); W.Write((byte)0); W.Write((byte)TValidationControlType.vcWarning);
            WriteStr(W, "stored text");
            WriteStr(W, "");
            int Index = (int)M.Position;
            // Index entries: each key's length as a ushort, its ASCII bytes, then the record's
            // position as an int.
            foreach (var E in new[] { ("42", P1), ("7", P2) })
            {
                W.Write((ushort)E.Item1.Length);
                W.Write(Encoding.ASCII.GetBytes(E.Item1));
                W.Write(E.Item2);
            }
            // Back to the start to write the header, where Index tells the reader where the
            // entries begin.
            M.Position = 0;
            W.Write(1); W.Write(2); W.Write(Index);
            return M.ToArray();
        }

        [Fact]
        public void DocumentValidationRecordStreamGivesAMessageByNumber()
        {
            TStream S = new TStream(new MemoryStream(ValidationFile()));
            // The handler gets a message number and returns text, which gives "from db 7" for
            // record 7.
            TDocumentValidationRecordStream R = new TDocumentValidationRecordStream(S, TRsOpenState.rsOpenRead, (No, Args) => "from db " + No);

            string Msg = null, Expl = null;
            Assert.True(R.GetMessage(42, ref Msg, ref Expl));
            Assert.Equal("Balance does not match", Msg);
            Assert.Equal("Check the opening balance.", Expl);
            Assert.Equal("Check the opening balance.", R.GetExplanation(42));
            Assert.True(R.Enabled(42));
            Assert.Equal(TValidationControlType.vcHint, R.GetControlType(42));

            // A message kept in the message database comes from the handler.
            Assert.True(R.GetMessage(7, ref Msg, ref Expl));
            Assert.Equal("from db 7", Msg);
            // Without ref arguments, GetMessage returns the text stored in the record, not the
            // handler's.
            Assert.Equal("stored text", R.GetMessage(7));
            Assert.False(R.Enabled(7));
            Assert.Equal(TValidationControlType.vcWarning, R.GetControlType(7));

            // An unknown number comes back disabled, as vcUnknown and with an empty message,
            // rather than as an error.
            Assert.False(R.Enabled(99));
            Assert.Equal(TValidationControlType.vcUnknown, R.GetControlType(99));
            Assert.Equal("", R.GetMessage(99));
        }
    }
}
