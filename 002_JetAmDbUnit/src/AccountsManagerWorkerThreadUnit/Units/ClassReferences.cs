/*
 * Inside three period-value helper classes, declares nested class-reference types. Each passes its
 * enclosing helper's type handle to the shared base constructor and holds one static Instance.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace AMPeriodValueUnit
{
    // The class references the helpers' class methods take as Self; each stands for the class it names.
    partial class TGetAccountPeriodValuesHelper
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class hx : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// One shared reference, created when hx is first initialised.
            /// </summary>
            public static readonly hx Instance = new hx();

            /// <summary>
            /// The handle passed on is TGetAccountPeriodValuesHelper's, so the reference stands for
            /// that class and not for hx itself.
            /// </summary>
            public hx() : base(typeof(TGetAccountPeriodValuesHelper).TypeHandle) { }
        }
    }

    partial class TSumPeriodValuesForEachAccountHelper
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class hy : __na21253d601aa31a4612b438b
        {
            public static readonly hy Instance = new hy();

            public hy() : base(typeof(TSumPeriodValuesForEachAccountHelper).TypeHandle) { }
        }
    }
}

namespace AMPeriodValueUnit
{
    partial class TGetAccountDayValuesHelper
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(TGetAccountDayValuesHelper).TypeHandle) { }
        }
    }
}
