using System;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;

namespace CyveviaSystemUtils
{
    /// <summary>
    /// Strings in a stream: a 4-byte character count, then the characters as UTF-16; ReadString
    /// reads back exactly what WriteString wrote. Short strings: a length byte, then the characters.
    /// </summary>
    [TUnitName("CyveviaSystemUtils")]
    public static class TStreamHelper
    {
        public static void WriteString(TStream Stream, string S)
        {
            byte[] B = Encoding.Unicode.GetBytes(S ?? "");
            Stream.WriteBuffer(B.Length / 2, 4);
            Stream.WriteBuffer(B, B.Length);
        }

        public static string ReadString(TStream Stream)
        {
            int Count = 0;
            Stream.ReadBuffer(ref Count, 4);
            if (Count < 0)
                throw new EReadError("Invalid string length in stream");
            byte[] B = new byte[Count * 2];
            Stream.ReadBuffer(B, B.Length);
            return Encoding.Unicode.GetString(B);
        }

        /// <summary>A short string: its length byte and that many one-byte characters.</summary>
        public static void WriteShortString(TStream Stream, ShortString S)
        {
            int Len = S.Data == null || S.Data.Length == 0 ? 0 : Math.Min((int)S.Data[0], S.Data.Length - 1);
            byte[] B = new byte[Len + 1];
            B[0] = (byte)Len;
            if (Len > 0)
                Array.Copy(S.Data, 1, B, 1, Len);
            Stream.WriteBuffer(B, B.Length);
        }

        /// <summary>Reads back what WriteShortString wrote (the result holds 256 bytes).</summary>
        public static ShortString ReadShortString(TStream Stream)
        {
            ShortString Result;
            Result.Data = new byte[256];
            byte Len = 0;
            Stream.ReadBuffer(ref Len);
            Result.Data[0] = Len;
            if (Len > 0)
            {
                byte[] B = new byte[Len];
                Stream.ReadBuffer(B, Len);
                Array.Copy(B, 0, Result.Data, 1, Len);
            }
            return Result;
        }
    }
}
