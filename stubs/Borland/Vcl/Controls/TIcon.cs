// Stand-in for Borland.Vcl's TIcon: an icon given by a handle (the stock icons LoadIcon hands out); it draws nothing.
using System;

namespace Borland.Vcl
{
    public class TIcon : TGraphic
    {
        public IntPtr Handle;
    }
}
