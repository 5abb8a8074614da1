// Stand-in for Borland.Vcl's EOSError: an OS call failed (RaiseLastOSError), with its error code.
using System;

namespace Borland.Vcl
{
    public class EOSError : Exception
    {
        public int ErrorCode;

        public EOSError(int AErrorCode, string Msg) : base(Msg)
        {
            ErrorCode = AErrorCode;
        }
    }
}
