/*
 * Nested objects here record which report class each stands for: every constructor shown stores
 * the outer class's type handle, and cb and dg each keep one shared instance in a static field,
 * with dg's naming cb's as its parent.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace AlreVia
{
    public partial class TPrnObj
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class cb : __na21253d601aa31a4612b438b
        {
            public static cb qy = new cb();

            public cb()
            {
                FInstanceTypeHandle = typeof(TPrnObj).TypeHandle;
            }
        }
    }

    public partial class TPrnFieldObj
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class dg : TPrnObj.cb
        {
            public static dg sd = new dg();

            public dg()
            {
                // This runs after cb's constructor, so it replaces the TPrnObj handle that the
                // base constructor stored.
                FInstanceTypeHandle = typeof(TPrnFieldObj).TypeHandle;
                // Reading cb.qy makes the runtime finish cb's static initialisation first, so the
                // parent is cb's shared object, never null.
                FClassParent = cb.qy;
            }
        }
    }

    public partial class TPrnNumberField
    {
        public partial class dh
        {
            public static dh se;
        }
    }

    public partial class TPrnBooleanField
    {
        public partial class dm
        {
            public static dm sj;
        }
    }

    public partial class TPrnDateTimeField
    {
        public partial class dp
        {
            public static dp sl;
        }
    }

    public partial class TPrnExprObj
    {
        public partial class dj
        {
            public static dj sg;
        }
    }
}
