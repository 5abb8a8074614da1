// Stand-in for Borland.Vcl.Units.Controls: the VCL Controls unit's table from window handle to control.
using System.Collections;

namespace Borland.Vcl.Units
{
    public sealed partial class Controls
    {
        /// <summary>Window handle to control; Core.TPageControlMemoryFix finds it by name.</summary>
        static Hashtable ControlHash = new Hashtable();

        public static bool NewStyleControls = true;
        public const Borland.Vcl.TCursor crHourGlass = Borland.Vcl.TCursor.crHourGlass;
        public const Borland.Vcl.TCursor crDefault = Borland.Vcl.TCursor.crDefault;

        public const int mrNone = 0;
        public const int mrOk = 1;
        public const int mrCancel = 2;
        public const int mrAbort = 3;
        public const int mrRetry = 4;
        public const int mrIgnore = 5;
        public const int mrYes = 6;
        public const int mrNo = 7;

        internal static void AddControlHandle(global::System.IntPtr Handle, object Control) { ControlHash[Handle] = Control; }

        /// <summary>The control whose window has the handle; null for none.</summary>
        public static TWinControl FindControl(global::System.IntPtr Handle) { return ControlHash[Handle] as TWinControl; }
    }
}
