/*
 * Icon sizes whose values match the number in each name, except Size_Custom at zero and
 * Size_16_UI, whose value is 13.
 */
namespace WeltaTix.View.Icons
{
    public enum VectorIconSize
    {
        Size_Custom = 0,
        Size_16 = 16,
        Size_16_UI = 13,
        Size_24 = 24,
        Size_32 = 32,
        Size_48 = 48,
        Size_64 = 64,
        Size_72 = 72,
        Size_96 = 96,
        Size_128 = 128,
        Size_256 = 256,
        Size_512 = 512,
        Size_1024 = 1024
    }
}
