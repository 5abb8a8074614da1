// Stand-in for Borland.Vcl's TControl.Perform: sends a message to the control; no window here, so a control answers only the messages its stand-in knows (0 otherwise).
using System;

namespace Borland.Vcl
{
    public partial class TControl
    {
        public virtual int Perform(uint Msg, IntPtr WParam, ref object LParam)
        {
            return 0;
        }
    }
}
