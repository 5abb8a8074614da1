using System;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;

namespace CyveviaSystemUtils
{
    /// <summary>
    /// Strings in a stream: a 4-byte character count, then the characters as UTF-16; ReadString
    /// reads back exactly what WriteString wrote.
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
    }
}
