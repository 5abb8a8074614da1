/*
 * Exercises the header reader and entry skipper of the extract unit on entries built by hand.
 * Entry lays out a fixed seven-byte marker with the mark byte repeated inside it. Then comes
 * either a two-byte field or a thirteen-byte field, a 32-bit size, a zeroed payload and one
 * trailing byte. The tests check which marks read as compressed, where the stream stands
 * afterwards, and that error 100 is given on a bad marker, with SkipFile also putting the position
 * back.
 */
using System.IO;
using Borland.Vcl;
using PKWareExtractUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class PKWareExtractTests
    {
        /// <summary>
        /// BinaryWriter writes the size little-endian. The extra trailing byte shows whether the
        /// skipper stops at the end of the payload rather than at the end of the stream.
        /// </summary>
        static TStream Entry(byte Mark, bool New, int Size, int Payload)
        {
            MemoryStream M = new MemoryStream();
            BinaryWriter W = new BinaryWriter(M);
            W.Write(new byte[] { 6, 91, Mark, Mark, Mark, Mark, 93 });
            if (New)
                W.Write((ushort)0x1234);
            else
                W.Write(new byte[13]);
            W.Write(Size);
            W.Write(new byte[Payload]);
            W.Write((byte)0xEE);
            M.Position = 0;
            return new TStream(M);
        }

        [Theory]
        [InlineData(200, true, false)]
        [InlineData(201, true, true)]
        [InlineData(225, false, false)]
        [InlineData(226, false, true)]
        public void ReadHeaderReadsEachMarkerKind(byte Mark, bool New, bool ExpectCompressed)
        {
            TStream S = Entry(Mark, New, 5, 5);
            // Compressed starts as the opposite of the expected value, so the assertion proves
            // ReadHeader actually set it.
            bool Compressed = !ExpectCompressed;
            int Size = 0;
            byte Err = 1;
            Assert.True(TPKWareExtract.ReadHeader(S, ref Compressed, ref Size, ref Err));
            Assert.Equal(ExpectCompressed, Compressed);
            Assert.Equal(5, Size);
            Assert.Equal(0, Err);
            // Position after the header: 7 marker bytes + 2 + 4 = 13 for the short layout, 7 + 13
            // + 4 = 24 for the long one.
            Assert.Equal(New ? 13 : 24, S.Position);
        }

        [Fact]
        public void ReadHeaderGivesErr100OnABadHeader()
        {
            bool Compressed = true;
            int Size = 0;
            byte Err = 0;
            Assert.False(TPKWareExtract.ReadHeader(Entry(100, true, 5, 5), ref Compressed, ref Size, ref Err));
            Assert.Equal(100, Err);
            // The test expects Compressed to be cleared even though the read failed.
            Assert.False(Compressed);

            // A good marker whose size is cut off fails too.
            MemoryStream Short = new MemoryStream(new byte[] { 6, 91, 200, 200, 200, 200, 93, 1, 2, 3 });
            Err = 0;
            Assert.False(TPKWareExtract.ReadHeader(new TStream(Short), ref Compressed, ref Size, ref Err));
            Assert.Equal(100, Err);
        }

        [Fact]
        public void SkipFileSkipsAnEntryAndRewindsOnABadOne()
        {
            TStream S = Entry(226, false, 5, 5);
            Assert.Equal(0, TPKWareExtract.SkipFile(S));
            // 24 header bytes plus 5 payload bytes gives 29, which leaves the trailing byte
            // unread.
            Assert.Equal(29, S.Position);

            TStream Bad = Entry(1, true, 5, 5);
            Bad.Position = 0;
            Assert.Equal(100, TPKWareExtract.SkipFile(Bad));
            // After a failed skip the stream is back where it started, so the caller can retry or
            // report from the same spot.
            Assert.Equal(0, Bad.Position);
        }
    }
}
