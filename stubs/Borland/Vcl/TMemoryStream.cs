// Stand-in for Borland.Vcl's TMemoryStream.
using System.IO;

namespace Borland.Vcl
{
    public class TMemoryStream : TStream
    {
        public TMemoryStream() : base(new MemoryStream()) { }

        public void Clear() { FHandle.SetLength(0); }

        /// <summary>The stream's bytes (a copy).</summary>
        public byte[] Memory { get { return ((MemoryStream)FHandle).ToArray(); } }

        /// <summary>Replaces the contents with the file's bytes and rewinds to the start.</summary>
        public void LoadFromFile(string FileName)
        {
            byte[] Data = File.ReadAllBytes(FileName);
            FHandle.SetLength(0);
            FHandle.Write(Data, 0, Data.Length);
            FHandle.Position = 0;
        }

    }
}
