/*
 * Holds a static Initialize hook with an empty body, and a nested class whose private static field
 * references the TTextWriterHelper type.
 */
namespace TextWriterHelperUnit.Units
{
    public sealed class TextWriterHelperUnit
    {
        public static void Initialize()
        {
        }
        private static class UnitTypes
        {
            private static TTextWriterHelper TTextWriterHelper;
        }
    }
}
