// Stand-in for Borland.Vcl's TStreamHelper: Delphi's short-string reads from a stream.
namespace Borland.Vcl
{
    public class TShortStringBuffer
    {
        public byte[] Data;
    }

    public static class TStreamHelper
    {
        /// <summary>Reads a short string stored in Size bytes (length byte and characters); fewer bytes at the end of the stream give what was there.</summary>
        public static TShortStringBuffer ReadShortStringTypeFromSize(TStream S, int Size)
        {
            byte[] B = new byte[Size];
            int N = S.Read(B, Size);
            if (N < Size)
                System.Array.Resize(ref B, N);
            return new TShortStringBuffer { Data = B };
        }
    }
}
