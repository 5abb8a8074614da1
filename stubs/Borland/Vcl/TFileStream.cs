// Stand-in for Borland.Vcl's TFileStream: a file opened with Delphi's fmXXX mode word.
using System.IO;

namespace Borland.Vcl
{
    public class TFileStream : TStream
    {
        public const ushort fmCreate = 0xFFFF;
        public const ushort fmOpenRead = 0x0000;
        public const ushort fmOpenWrite = 0x0001;
        public const ushort fmOpenReadWrite = 0x0002;

        readonly string FFileName;

        public TFileStream(string FileName, int Mode)
        {
            FFileName = FileName;
            // Only an IOException becomes EFCreateError or EFOpenError, and an
            // UnauthorizedAccessException passes through unchanged; the VCL raises one of its own
            // errors for any failed open.
            try
            {
                if ((ushort)Mode == fmCreate)
                    FHandle = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                else
                {
                    int Access = Mode & 3;
                    FileAccess A = Access == fmOpenWrite ? FileAccess.Write : Access == fmOpenReadWrite ? FileAccess.ReadWrite : FileAccess.Read;
                    int Share = Mode & 0xF0;
                    FileShare S = Share == 0x10 ? FileShare.None : Share == 0x20 ? FileShare.Read : Share == 0x30 ? FileShare.Write : FileShare.ReadWrite;
                    FHandle = new FileStream(FileName, FileMode.Open, A, S);
                }
            }
            catch (IOException E)
            {
                if ((ushort)Mode == fmCreate)
                    throw new EFCreateError("Cannot create file \"" + FileName + "\". " + E.Message);
                throw new EFOpenError("Cannot open file \"" + FileName + "\". " + E.Message);
            }
        }

        public string FileName { get { return FFileName; } }
    }
}
