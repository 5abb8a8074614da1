/*
 * Gives TPrnTextObj a nested object whose one shared instance stores TPrnTextObj's type handle,
 * and gives TPrnPageNoObj a format text and a static field.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace AlreVia
{
    public partial class TPrnTextObj
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class ck : __na21253d601aa31a4612b438b
        {
            public static ck rh = new ck();

            public ck()
            {
                FInstanceTypeHandle = typeof(TPrnTextObj).TypeHandle;
            }
        }
    }

    public partial class TPrnPageNoObj
    {
        internal string FFormat;

        public partial class dl
        {
            public static dl si;
        }
    }
}
