// Stand-in for Borland.Vcl's TMemoryStream.
using System.IO;

namespace Borland.Vcl
{
    public class TMemoryStream : TStream
    {
        public TMemoryStream() : base(new MemoryStream()) { }

        public byte[] Memory { get { return ((MemoryStream)FHandle).ToArray(); } }

        public void Clear() { FHandle.SetLength(0); }

        public void LoadFromStream(TStream Stream)
        {
            Clear();
            Stream.Position = 0;
            CopyFrom(Stream, Stream.Size);
            Position = 0;
        }

        public void SaveToStream(TStream Stream)
        {
            if (Size > 0)
                Stream.WriteBuffer(Memory, (int)Size);
        }

        public void LoadFromFile(string FileName)
        {
            byte[] B = File.ReadAllBytes(FileName);
            Clear();
            Write(B, B.Length);
            Position = 0;
        }

        public void SaveToFile(string FileName)
        {
            File.WriteAllBytes(FileName, Memory);
        }
    }
}
