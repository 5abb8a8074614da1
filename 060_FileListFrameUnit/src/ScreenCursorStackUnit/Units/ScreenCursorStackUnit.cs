namespace ScreenCursorStackUnit.Units
{
    /// <summary>The ScreenCursorStackUnit unit; its initialization has nothing to set up.</summary>
    public sealed class ScreenCursorStackUnit
    {
        /// <summary>The unit's routines, as 003/009 call them: the screen cursor stack's.</summary>
        public static void PushScreenCursor(Borland.Vcl.TCursor aCursor) { global::ScreenCursorStackUnit.TScreenCursorStack.PushScreenCursor(aCursor); }

        public static void PopScreenCursor() { global::ScreenCursorStackUnit.TScreenCursorStack.PopScreenCursor(); }
    }
}
