/*
 * Loads a text stream into the list in chunks of at most cBufferSize bytes. LoadFromStream detects
 * the encoding when none is given. It then repeatedly calls AddToString to append the next decoded
 * chunk to a carry-over string, and splits that string at LineBreak. FBuffer and FDecoder live
 * only for one load, so the decoder carries partial characters between chunks but not between
 * loads.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Vcl;

namespace SieReaderStringListUnit
{
    [Borland.Delphi.TUnitName("SieReaderStringListUnit")]
    public class TSieReaderStringList : TStringList, IDisposable
    {
        /// <summary>
        /// A 25,000,000-byte stream is read as 10M, 10M, then 5M bytes, and only the last read
        /// reports no more data.
        /// </summary>
        internal const uint cBufferSize = 10000000;
        internal byte[] FBuffer = null;
        internal Decoder FDecoder = null;

        protected internal bool Disposed_ = false;
        public override void LoadFromStream(TStream Stream, System.Text.Encoding Encoding)
        {
            this.BeginUpdate();
            try
            {
                this.Clear();
                if (Encoding == null)
                    Encoding = this.GetEncoding(Stream);
                string S = "";
                int Index = 0;
                int NextIndex = 0;
                bool EndOfFileNotReached = false;
                do
                {
                    EndOfFileNotReached = this.AddToString(Stream, Encoding, ref S);
                    Index = 1;
                    // Pos and Copy are 1-based. With a two-character break and S =
                    // "ab"+LB+"cd"+LB+"e", Pos gives 3 and "ab" is added. Index then becomes 5,
                    // PosEx finds 7 and "cd" is added. Index becomes 9, and "e" is carried into
                    // the next chunk.
                    NextIndex = Borland.Delphi.Units.System.Pos(this.LineBreak, S);
                    if (NextIndex > 0)
                        do
                        {
                            Add(Borland.Delphi.Units.System.Copy(S, Index, NextIndex - Index));
                            Index = (NextIndex + this.LineBreak.Length);
                            NextIndex = Borland.Vcl.Units.StrUtils.PosEx(this.LineBreak, S, Index);
                        }
                        while (NextIndex > 0);
                    // The unterminated tail is kept, so a line or a line break split across a
                    // chunk boundary is rejoined when the next chunk is appended. A text that ends
                    // in a break leaves an empty tail and adds no empty last line.
                    S = Borland.Delphi.Units.System.Copy(S, Index, S.Length - Index + 1);
                    GC.Collect();
                }
                while (EndOfFileNotReached);
                if (S.Length > 0)
                    Add(S);
            }
            finally
            {
                this.EndUpdate();
                FBuffer = null;
                FDecoder = null;
            }
        }
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FBuffer = null;
                Disposed_ = true;
            }
        }
        internal bool AddToString(TStream Stream, Encoding Encoding, ref string Value)
        {
            int BytesToRead = (int)(Stream.Size - Stream.Position);
            bool ResultValue;
            // Returns true only when more bytes remain than the cap. Exactly cBufferSize remaining
            // counts as the last chunk.
            if (BytesToRead > cBufferSize)
            {
                BytesToRead = (int)cBufferSize;
                ResultValue = true;
            }
            else
                ResultValue = false;
            // The buffer is sized on the first call to the smaller of the remaining bytes and the
            // cap. Later chunks never need more, because a first call below the cap is also the
            // last one.
            if (FBuffer == null)
                FBuffer = new byte[Math.Max(BytesToRead, 0)];
            Stream.Read(ref FBuffer, BytesToRead);
            // Only BytesToRead bytes are decoded. A multi-byte character that is split at a chunk
            // boundary is held by the decoder until the next chunk completes it.
            if (FDecoder == null)
                FDecoder = Encoding.GetDecoder();
            // Flush is passed only on the final chunk, so any bytes the decoder still holds are
            // emitted then.
            char[] Chars = new char[FDecoder.GetCharCount(FBuffer, 0, BytesToRead, !ResultValue)];
            int CharCount = FDecoder.GetChars(FBuffer, 0, BytesToRead, Chars, 0, !ResultValue);
            Value = Value + new string(Chars, 0, CharCount);
            return ResultValue;
        }
        internal Encoding GetEncoding(TStream Stream)
        {
            Encoding ResultValue;
            byte[] by = new byte[10];
            Stream.Read(ref by, 10);
            // The ten probed bytes are checked for the UTF-16 little-endian mark, then UTF-16
            // big-endian, then UTF-8, falling back to Encoding.Default.
            if (HasSignature(by, Encoding.Unicode.GetPreamble()))
                ResultValue = Encoding.Unicode;
            else if (HasSignature(by, Encoding.BigEndianUnicode.GetPreamble()))
                ResultValue = Encoding.BigEndianUnicode;
            else if (HasSignature(by, Encoding.UTF8.GetPreamble()))
                ResultValue = Encoding.UTF8;
            else
                ResultValue = Encoding.Default;
            // Seeks back to the chosen encoding's preamble length, so a detected mark is skipped
            // and the probed text bytes are read again.
            Stream.Position = ResultValue.GetPreamble().Length;
            return ResultValue;
        }
        static TSieReaderStringList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SieReaderStringListUnit.Units.SieReaderStringListUnit).TypeHandle);
        }
        static bool HasSignature([In] byte[] Buffer, [In] byte[] Signature)
        {
            int I;
            bool ResultValue = true;
            // Null arrays count as length zero. A signature longer than the buffer fails, and a
            // zero-length signature matches.
            if ((Buffer != null ? Buffer.Length : 0) >= (Signature != null ? Signature.Length : 0))
            {
                int for1_to = (Signature != null ? Signature.Length : 0);
                for (I = 1;
                I <= for1_to; I++)
                {
                    if (Buffer[I - 1] != Signature[I - 1])
                    {
                        ResultValue = false;
                        break;
                    }
                }
            }
            else
                ResultValue = false;
            return ResultValue;
        }
    }
}
