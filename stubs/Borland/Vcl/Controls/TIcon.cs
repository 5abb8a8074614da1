// Stand-in for Borland.Vcl's TIcon (Graphics unit): an icon by its Windows handle (no icons here: a handle is only kept).
using System;

namespace Borland.Vcl
{
    public class TIcon : TGraphic
    {
        public IntPtr Handle;

    }
}
