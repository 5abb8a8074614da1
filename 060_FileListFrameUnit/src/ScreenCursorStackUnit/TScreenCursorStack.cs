using System.Collections.Generic;
using Borland.Vcl;

namespace ScreenCursorStackUnit
{
    /// <summary>
    /// Sets the screen cursor for a while: each push keeps the cursor it replaces, and the pop that
    /// pairs with it puts that one back.
    /// </summary>
    [Borland.Delphi.TUnitName("ScreenCursorStackUnit")]
    public class TScreenCursorStack
    {
        static readonly Stack<TCursor> FCursors = new Stack<TCursor>();

        public static void PushScreenCursor(TCursor aCursor)
        {
            FCursors.Push(Borland.Vcl.Units.Forms.Screen.Cursor);
            Borland.Vcl.Units.Forms.Screen.Cursor = aCursor;
        }

        public static void PopScreenCursor()
        {
            if (FCursors.Count > 0)
                Borland.Vcl.Units.Forms.Screen.Cursor = FCursors.Pop();
        }
    }
}
