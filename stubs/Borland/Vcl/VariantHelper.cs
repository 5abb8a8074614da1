// Stand-in for Borland.Vcl.VariantHelper: element access of a variant array made by Variants.VarArrayCreate.
using System;

namespace Borland.Vcl
{
    public static class VariantHelper
    {
        /// <summary>Sets the element of the variant array V at Indices (one index per dimension).</summary>
        public static void set_Items(object V, int[] Indices, object Value)
        {
            ((Array)V).SetValue(Value, Indices);
        }
    }
}
