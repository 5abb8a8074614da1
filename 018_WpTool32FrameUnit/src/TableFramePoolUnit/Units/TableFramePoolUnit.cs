/*
 * Holds a static Initialize hook with an empty body, and a nested class whose private static
 * fields reference the XmlTable32FrameUnit.TXmlTable32Frame and TTableFramePool types.
 */
namespace TableFramePoolUnit.Units
{
    public sealed class TableFramePoolUnit
    {
        public static void Initialize()
        {
        }
        private static class UnitTypes
        {
            private static XmlTable32FrameUnit.TXmlTable32Frame TTableFrameType;
            private static TTableFramePool TTableFramePool;
        }
    }
}
