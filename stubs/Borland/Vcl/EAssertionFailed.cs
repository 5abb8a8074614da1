// Stand-in for Borland.Vcl's EAssertionFailed (SysUtils): the exception a failed Assert raises.
using System;

namespace Borland.Vcl
{
    public class EAssertionFailed : Exception
    {
        public EAssertionFailed(string Msg) : base(Msg) { }
    }
}
