// Stand-in for Borland.Vcl's TTimer (ExtCtrls): holds its interval (milliseconds), whether it runs and its OnTimer event; with no message loop here it fires nothing by itself.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TTimer : Component
    {
        public bool Enabled = true;
        public uint Interval = 1000;
        public TNotifyEvent OnTimer;

        public TTimer(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
    }
}
