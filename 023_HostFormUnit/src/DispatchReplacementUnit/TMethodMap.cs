/*
 * Pairs TMethodMap with a nested metaclass object. Loading the metaclass builds one shared
 * instance of it and forces TMethodMap's static constructor to run. Its factory method then
 * creates TMethodMap objects from a System.Type.
 */
using Borland.Delphi;
using System;
using System.Runtime.InteropServices;

namespace DispatchReplacementUnit
{
    internal partial class TMethodMap
    {
        [global::System.CLSCompliant(false)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        public class TMethodMapMeta : global::Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public TMethodMapMeta(): base()
            {
                // Ties each metaclass instance to TMethodMap by storing that class's type handle
                // in the inherited FInstanceTypeHandle field.
                FInstanceTypeHandle = typeof(TMethodMap).TypeHandle;
            }


            static TMethodMapMeta()
            {
                DispatchReplacementUnit.TMethodMap.TMethodMapMeta.g = new DispatchReplacementUnit.TMethodMap.TMethodMapMeta();
                // The static constructor stores the shared instance before forcing TMethodMap's
                // static constructor to run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DispatchReplacementUnit.TMethodMap).TypeHandle);
            }


            public virtual System.Object __n44d8890f883820620ec58307(System.Type ClassType)
            {
                object Result = null;
                Result = (object)(new DispatchReplacementUnit.TMethodMap(ClassType));
                return Result;
            }
        }
    }
}
