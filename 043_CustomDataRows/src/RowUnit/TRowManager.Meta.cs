using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace RowUnit
{
    public partial class TRowManager
    {
        /// <summary>
        /// The class reference of TRowManager, which CustomDataRows' manager links to as its parent.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class __n423c5eac5f62da2414ede7a9 : __na21253d601aa31a4612b438b
        {
            public static __n423c5eac5f62da2414ede7a9 __nb235c1e93c71e7796b98d39c;

            static __n423c5eac5f62da2414ede7a9()
            {
                __nb235c1e93c71e7796b98d39c = new __n423c5eac5f62da2414ede7a9();
            }

            public __n423c5eac5f62da2414ede7a9() { FInstanceTypeHandle = typeof(TRowManager).TypeHandle; }
        }
    }
}
