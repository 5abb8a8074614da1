/*
 * Byte-sized enum that tells apart two list kinds, tags (0) and fields (1).
 */
namespace XbrlValueBaseUnit
{
    public enum TXbrlListType : byte
    {
        tTags,
        tFields
    }
}
