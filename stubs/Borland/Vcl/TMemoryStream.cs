// Stand-in for Borland.Vcl's TMemoryStream.
using System.IO;

namespace Borland.Vcl
{
    public class TMemoryStream : TStream
    {
        public TMemoryStream() : base(new MemoryStream()) { }

        public void Clear() { FHandle.SetLength(0); }

    }
}
