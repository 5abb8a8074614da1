// Stand-in for Borland.Vcl's TStringStream: a memory stream over a string's bytes (UTF-8), DataString giving its whole content as text.
using System.IO;
using System.Text;

namespace Borland.Vcl
{
    public class TStringStream : TStream
    {
        public TStringStream(string AString) : base(new MemoryStream())
        {
            byte[] B = Encoding.UTF8.GetBytes(AString ?? "");
            FHandle.Write(B, 0, B.Length);
            FHandle.Position = 0;
        }

        public string DataString
        {
            get { return Encoding.UTF8.GetString(((MemoryStream)FHandle).ToArray()); }
        }
    }
}
