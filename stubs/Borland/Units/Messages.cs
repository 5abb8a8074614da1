// Stand-in for Borland.Vcl.Units.Messages: the message numbers the units send.
namespace Borland.Vcl.Units
{
    public sealed class Messages
    {
        public const uint EM_GETRECT = 0xB2;
        public const uint EM_SETRECTNP = 0xB4;
        public const int WM_DESTROY = 0x2;
        public const int WM_SIZE = 0x5;
        public const int WM_SETFOCUS = 0x7;
        public const int CM_ENTER = 45082;
        public const int CM_EXIT = 45083;
        public const int WM_NCDESTROY = 0x82;
        public const int CM_SHOWINGCHANGED = 45081;
    }
}
