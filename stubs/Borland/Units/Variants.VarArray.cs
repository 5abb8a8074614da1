// Stand-in for Borland.Vcl.Units.Variants (part): VarArrayCreate, a variant array over the given bounds.
using System;

namespace Borland.Vcl.Units
{
    public sealed partial class Variants
    {
        /// <summary>
        /// A variant array with one dimension per (low, high) pair of Bounds; VarType names the element type (12: variant,
        /// any value), an object array here.
        /// </summary>
        public static object VarArrayCreate(int[] Bounds, int VarType)
        {
            int Count = Bounds.Length / 2;
            int[] Lengths = new int[Count];
            int[] LowerBounds = new int[Count];
            for (int I = 0; I < Count; I++)
            {
                LowerBounds[I] = Bounds[2 * I];
                Lengths[I] = Bounds[2 * I + 1] - Bounds[2 * I] + 1;
            }
            return Array.CreateInstance(typeof(object), Lengths, LowerBounds);
        }
    }
}
