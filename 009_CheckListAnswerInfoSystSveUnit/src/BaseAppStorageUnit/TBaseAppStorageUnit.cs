using Borland.Delphi;

namespace BaseAppStorageUnit
{
    /// <summary>
    /// The base of a program's storage unit (one open document: its models and metadata); the audit
    /// program's TAuditStorageUnit derives from it.
    /// </summary>
    [Borland.Delphi.TUnitName("BaseAppStorageUnit")]
    public partial class TBaseAppStorageUnit
    {
        internal MvModelUnit.TModelManager FModelManager = new MvModelUnit.TModelManager(null);

        /// <summary>
        /// The document's models ("/root/years[1]/...").
        /// </summary>
        public MvModelUnit.TModelManager ModelManager
        {
            get { return FModelManager; }
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class zs : __na21253d601aa31a4612b438b
        {
            public static zs clz;

            public zs()
            {
                FInstanceTypeHandle = typeof(TBaseAppStorageUnit).TypeHandle;
            }

            static zs()
            {
                clz = new zs();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseAppStorageUnit).TypeHandle);
            }
        }
    }
}
