// Stand-in for Borland.Vcl's TFrame class reference: the frames' class references derive from it and make their frame with an owner.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
    public partial class TFrame
    {
        [CLSCompliant(false)]
        public class __nfdc455896f880c51fe8dffc6 : TWinControl.__n5ba6374a88a2a02f3be7817a
        {
            public static readonly __nfdc455896f880c51fe8dffc6 __nb235c1e93c71e7796b98d39c = new __nfdc455896f880c51fe8dffc6();

            /// <summary>The class reference of the last frame class set up (each frame class sets it in its class constructor).</summary>
            public static __nfdc455896f880c51fe8dffc6 Instance;

            public __nfdc455896f880c51fe8dffc6() { FInstanceTypeHandle = typeof(TFrame).TypeHandle; }

            public override object __n44d8890f883820620ec58307(Component AOwner) { return new TFrame(AOwner); }
        }
    }
}
