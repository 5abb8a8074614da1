/*
 * Provides the shared metaclass for TZalviNorSystemManager. Its static constructor stores one
 * instance in ClassesInstance and then forces the manager type's own static constructor. Its
 * constructor records only the instance type handle and assigns no FClassParent itself.
 */
namespace DorviLio
{
    using PrilaRio.Units;
    using Borland.Delphi;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [TUnitName("DorviLio")]
    public partial class TZalviNorSystemManager
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TZalviNorSystemManagerClass : __na21253d601aa31a4612b438b
        {
            public TZalviNorSystemManagerClass()
            {
                this.FInstanceTypeHandle = typeof(TZalviNorSystemManager).TypeHandle;
            }

            static TZalviNorSystemManagerClass()
            {
                ClassesInstance = new TZalviNorSystemManagerClass();
                // RunClassConstructor does nothing if the static constructor has already run, so
                // triggering it again is harmless.
                RuntimeHelpers.RunClassConstructor(typeof(TZalviNorSystemManager).TypeHandle);
            }

            /// <summary>
            /// Makes a new TZalviNorSystemManager on each call; it does not reuse one instance.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object obj2 = new TZalviNorSystemManager();
                return obj2;
            }
        }
    }
}
