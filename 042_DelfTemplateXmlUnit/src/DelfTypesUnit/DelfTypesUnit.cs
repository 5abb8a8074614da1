/*
 * Supplies metaclass objects for eight types, five of which are declared IDisposable here. Each
 * MetaClass has a static constructor that sets Instance and then runs the outer type's static
 * constructor. Its Create methods call a matching constructor of the outer type and return the
 * result as object, so callers cast it back. Only TBinPathObj's metaclass has several Create
 * overloads, one for each constructor shape it forwards to.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace DelfTypesUnit
{
    [TUnitName("DelfTypesUnit")]
    public partial class TBinMsgArgObj : IDisposable
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Stores the outer type's handle in FInstanceTypeHandle. The static constructor below
            /// calls this when it builds Instance, so Instance carries that handle.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TBinMsgArgObj).TypeHandle;
            }

            /// <summary>
            /// Runs once, before MetaClass is first used. Instance is assigned first, and then
            /// TBinMsgArgObj's static constructor is forced, so the outer type's static state is
            /// ready before any Create call builds an object.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBinMsgArgObj).TypeHandle);
            }

            /// <summary>
            /// The returned TBinMsgArgObj is disposable and this method keeps no reference to it,
            /// so the caller owns it and must dispose it.
            /// </summary>
            public virtual object Create()
            {
                return new TBinMsgArgObj();
            }
        }
    }

    [TUnitName("DelfTypesUnit")]
    public partial class TBinPathObj
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TBinPathObj).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBinPathObj).TypeHandle);
            }

            /// <summary>
            /// Each overload passes its arguments unchanged to the TBinPathObj constructor of the
            /// same shape.
            /// </summary>
            public virtual object Create()
            {
                return new TBinPathObj();
            }

            /// <summary>
            /// Inside this overload the int parameter Instance hides the static Instance member, so
            /// Instance here means the int argument, not the metaclass object.
            /// </summary>
            public virtual object Create([In] string PackageId, int Root, int Form, int Attribute, int Instance, int Row)
            {
                return new TBinPathObj(PackageId, Root, Form, Attribute, Instance, Row);
            }

            public virtual object Create([In] string PackageId, TBinPath BinPath)
            {
                return new TBinPathObj(PackageId, BinPath);
            }

            /// <summary>
            /// Overload resolution chooses this overload or the TBinPath one by the static type of
            /// the second argument.
            /// </summary>
            public virtual object Create([In] string PackageId, string StringPath)
            {
                return new TBinPathObj(PackageId, StringPath);
            }
        }
    }

    [TUnitName("DelfTypesUnit")]
    public partial class TStrToBinMsgArgObj : IDisposable
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TStrToBinMsgArgObj).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStrToBinMsgArgObj).TypeHandle);
            }

            /// <summary>
            /// The returned TStrToBinMsgArgObj is disposable and owned by the caller.
            /// </summary>
            public virtual object Create()
            {
                return new TStrToBinMsgArgObj();
            }
        }
    }

    [TUnitName("DelfTypesUnit")]
    public partial class TBinParamObj : IDisposable
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TBinParamObj).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBinParamObj).TypeHandle);
            }

            /// <summary>
            /// The ownership is the same as above: the caller disposes the returned TBinParamObj.
            /// </summary>
            public virtual object Create()
            {
                return new TBinParamObj();
            }
        }
    }

    [TUnitName("DelfTypesUnit")]
    public partial class TMetaObj : IDisposable
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TMetaObj).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMetaObj).TypeHandle);
            }

            /// <summary>
            /// The caller disposes the returned TMetaObj, and nothing here keeps a reference to it.
            /// </summary>
            public virtual object Create()
            {
                return new TMetaObj();
            }
        }
    }

    [TUnitName("DelfTypesUnit")]
    public partial class TBinTypeObj
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TBinTypeObj).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBinTypeObj).TypeHandle);
            }

            public virtual object Create()
            {
                return new TBinTypeObj();
            }
        }
    }

    [TUnitName("DelfTypesUnit")]
    public partial class TStoragePathObj
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TStoragePathObj).TypeHandle;
            }

            /// <summary>
            /// The order is the same for TStoragePathObj: Instance first, then the outer type's
            /// static constructor.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStoragePathObj).TypeHandle);
            }

            public virtual object Create()
            {
                return new TStoragePathObj();
            }
        }
    }

    [TUnitName("DelfTypesUnit")]
    public partial class TDelfInstanceList : IDisposable
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDelfInstanceList).TypeHandle;
            }

            /// <summary>
            /// As in the other metaclasses, Instance is set before TDelfInstanceList's static
            /// constructor is forced to run.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDelfInstanceList).TypeHandle);
            }

            /// <summary>
            /// The returned list is disposable and owned by the caller.
            /// </summary>
            public virtual object Create()
            {
                return new TDelfInstanceList();
            }
        }
    }
}
