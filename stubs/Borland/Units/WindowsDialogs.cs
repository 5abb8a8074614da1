// Stand-in for Borland.Vcl.Units.Windows, the message box and dialog calls: the MB_/ID constants, the stock icons (no icons here: a handle per icon id) and the system menu (none: nothing to change).
using System;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const int MB_OK = 0x0, MB_OKCANCEL = 0x1, MB_YESNOCANCEL = 0x3, MB_YESNO = 0x4;
        public const int MB_ICONERROR = 0x10, MB_ICONQUESTION = 0x20, MB_ICONWARNING = 0x30, MB_ICONINFORMATION = 0x40;
        public const int IDOK = 1, IDCANCEL = 2, IDYES = 6, IDNO = 7;
        public const int DEFAULT_CHARSET = 1;

        public static IntPtr LoadIcon(IntPtr Instance, int IconName) { return new IntPtr(IconName); }

        public static IntPtr GetSystemMenu(IntPtr Wnd, bool Revert) { return IntPtr.Zero; }

        public static bool EnableMenuItem(IntPtr Menu, uint IDEnableItem, uint Enable) { return false; }
    }
}
