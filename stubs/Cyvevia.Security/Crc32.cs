// Stand-in for the maker's Cyvevia.Security.Crc32: the CRC-32 (IEEE 802.3) of a file's bytes, as eight upper-case hex digits.
using System.IO;

namespace Cyvevia.Security
{
    public static class Crc32
    {
        static readonly uint[] FTable = MakeTable();

        static uint[] MakeTable()
        {
            uint[] Table = new uint[256];
            for (uint N = 0; N < 256; N++)
            {
                uint C = N;
                for (int K = 0; K < 8; K++)
                    C = (C & 1) != 0 ? 0xEDB88320u ^ (C >> 1) : C >> 1;
                Table[N] = C;
            }
            return Table;
        }

        /// <summary>The check sum of the file FileName.</summary>
        public static string Crc(string FileName)
        {
            uint C = 0xFFFFFFFFu;
            using (FileStream S = File.OpenRead(FileName))
            {
                byte[] Buffer = new byte[65536];
                int Read;
                while ((Read = S.Read(Buffer, 0, Buffer.Length)) > 0)
                    for (int I = 0; I < Read; I++)
                        C = FTable[(C ^ Buffer[I]) & 0xFF] ^ (C >> 8);
            }
            return (C ^ 0xFFFFFFFFu).ToString("X8");
        }
    }
}
