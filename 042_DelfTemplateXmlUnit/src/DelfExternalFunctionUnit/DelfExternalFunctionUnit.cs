/*
 * Provides a factory interface that returns a TDelfExternalFunctionManager for a storage unit
 * passed as a plain object, and metaclass objects for three types. Each metaclass's static
 * constructor sets Instance and then runs its outer type's static constructor. Its Create method
 * builds the outer type through a matching constructor, except for the abstract
 * TDelfExternalFunction, whose Create returns null.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using DelfTypesUnit;

namespace DelfExternalFunctionUnit
{
    [Guid("CEBCB56F-0121-44FE-AB2E-D1976B1434DC")]
    [TUnitName("DelfExternalFunctionUnit")]
    public interface IDelfExternalFunctionManagerFactory
    {
        /// <summary>
        /// aStorageUnit is typed object, so the interface puts no type check on what is passed.
        /// </summary>
        TDelfExternalFunctionManager GetInstance(object aStorageUnit);
    }

    [TUnitName("DelfExternalFunctionUnit")]
    public partial class TDelfExternalFunctionManager : IDisposable
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDelfExternalFunctionManager).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDelfExternalFunctionManager).TypeHandle);
            }

            public virtual object Create()
            {
                return new TDelfExternalFunctionManager();
            }
        }
    }

    [TUnitName("DelfExternalFunctionUnit")]
    public abstract partial class TDelfExternalFunction
    {
        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDelfExternalFunction).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDelfExternalFunction).TypeHandle);
            }

            /// <summary>
            /// TDelfExternalFunction is abstract and cannot be constructed, so this base Create
            /// returns null for every Name; only a derived metaclass that overrides it can return a
            /// function object.
            /// </summary>
            public virtual object Create([In] string Name)
            {
                return null;
            }
        }
    }

    [TUnitName("DelfExternalFunctionUnit")]
    public partial class TDelfExternalParamAndResult
    {
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetaClass : __na21253d601aa31a4612b438b
        {
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TDelfExternalParamAndResult).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDelfExternalParamAndResult).TypeHandle);
            }

            /// <summary>
            /// The given TBinMsgArgObj goes straight to the constructor, and this method neither
            /// checks it for null nor disposes it.
            /// </summary>
            public virtual object Create(TBinMsgArgObj BinMsgArgObj)
            {
                return new TDelfExternalParamAndResult(BinMsgArgObj);
            }
        }
    }
}
