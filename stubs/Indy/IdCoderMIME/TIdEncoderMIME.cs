// Stand-in for Indy's TIdEncoderMIME (IdCoderMIME unit): base64 (MIME) encoding of a stream.
using System;
using Borland.Vcl;

namespace IdCoderMIME
{
    public class TIdEncoderMIME
    {
        /// <summary>
        /// Encodes up to ABytes bytes of the stream from its current position (to its end with a larger
        /// count) as one base64 line.
        /// </summary>
        public string Encode(TStream ASrcStream, int ABytes)
        {
            long Count = Math.Min((long)ABytes, ASrcStream.Size - ASrcStream.Position);
            byte[] Buffer = new byte[Count];
            ASrcStream.ReadBuffer(Buffer, (int)Count);
            return Convert.ToBase64String(Buffer);
        }
    }
}
