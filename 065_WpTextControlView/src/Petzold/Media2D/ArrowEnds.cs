/*
 * Combinable bit flags marking start, end or both; Both equals 3.
 */
namespace Petzold.Media2D
{
    using System;

    [Flags]
    public enum ArrowEnds
    {
        None = 0,
        Start = 1,
        End = 2,
        Both = Start | End
    }
}
