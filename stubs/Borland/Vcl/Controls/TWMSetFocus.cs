// Stand-in for Borland.Vcl's TWMSetFocus: the WM_SETFOCUS message record.
using System;

namespace Borland.Vcl
{
    public class TWMSetFocus : TMessage
    {
        public IntPtr FocusedWnd;
    }
}
