/*
 * Tests that TSieReaderStringList.LoadFromStream splits a byte stream into lines, taking the
 * encoding from a byte order mark when none is passed and using a passed encoding as it is.
 */
using System.Text;
using Borland.Vcl;
using SieReaderStringListUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class SieReaderStringListTests
    {
        /// <summary>
        /// Leaves the stream at position 0 so the loader sees every written byte, byte order mark
        /// first.
        /// </summary>
        static TMemoryStream StreamOf(byte[] B)
        {
            TMemoryStream M = new TMemoryStream();
            M.WriteBuffer(B, B.Length);
            M.Position = 0;
            return M;
        }

        /// <summary>
        /// Puts the encoding's preamble, its byte order mark, before the text so the loader can
        /// detect the encoding.
        /// </summary>
        static byte[] Bytes(Encoding E, string S)
        {
            byte[] P = E.GetPreamble();
            byte[] T = E.GetBytes(S);
            byte[] B = new byte[P.Length + T.Length];
            P.CopyTo(B, 0);
            T.CopyTo(B, P.Length);
            return B;
        }

        [Fact]
        public void LoadFromStream_splits_a_SIE_file_into_its_lines()
        {
            TSieReaderStringList L = new TSieReaderStringList();
            // The last line has no CRLF and still counts as a line. The ö reads back intact, so
            // the UTF-8 mark was honoured.
            L.LoadFromStream(StreamOf(Bytes(new UTF8Encoding(true), "#FLAGGA 0\r\n#PROGRAM \"Bokföring\" 1.0\r\n#KONTO 1910 \"Kassa\"")), null);

            Assert.Equal(3, L.Count);
            Assert.Equal("#FLAGGA 0", L[0]);
            Assert.Equal("#PROGRAM \"Bokföring\" 1.0", L[1]);
            Assert.Equal("#KONTO 1910 \"Kassa\"", L[2]);
        }

        [Fact]
        public void The_byte_order_mark_picks_the_encoding_unless_one_is_given()
        {
            TSieReaderStringList L = new TSieReaderStringList();
            // UTF-16 little-endian mark; the trailing CRLF adds no empty line, so Count is 1.
            L.LoadFromStream(StreamOf(Bytes(Encoding.Unicode, "#KONTO 1910 \"Kassa\"\r\n")), null);
            Assert.Equal("#KONTO 1910 \"Kassa\"", L[0]);
            Assert.Equal(1, L.Count);

            // Same list, big-endian mark.
            L.LoadFromStream(StreamOf(Bytes(Encoding.BigEndianUnicode, "A\r\nB\r\n")), null);
            Assert.Equal(2, L.Count);
            Assert.Equal("B", L[1]);

            // A given encoding is used as it is, from the stream's position: a reload replaces the lines.
            L.LoadFromStream(StreamOf(Encoding.ASCII.GetBytes("X\r\n\r\nY")), Encoding.ASCII);
            // The empty line between X and Y is kept as a line of its own, giving 3.
            Assert.Equal(3, L.Count);
            Assert.Equal("", L[1]);
            Assert.Equal("Y", L[2]);
        }
    }
}
