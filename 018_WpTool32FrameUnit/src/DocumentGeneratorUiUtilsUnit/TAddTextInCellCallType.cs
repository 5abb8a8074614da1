/*
 * Declares four byte-sized call kinds, ordinals 0 to 3, in declaration order.
 */
using Borland.Delphi;

namespace DocumentGeneratorUiUtilsUnit
{
    [TUnitName(@"DocumentGeneratorUiUtilsUnit")]
    public enum TAddTextInCellCallType : byte
    {
        atcctOne,
        atcctTwo,
        atcctThree,
        atcctFour
    }
}
