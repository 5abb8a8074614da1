namespace StorageTypes
{
    public partial class EStorageException
    {
        /// <summary>The class reference of EStorageException (the audit program's storage exceptions name it as their parent's).</summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class __n10ad690fa36be4a8c7fc650c : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly __n10ad690fa36be4a8c7fc650c __nb235c1e93c71e7796b98d39c = new __n10ad690fa36be4a8c7fc650c();

            public __n10ad690fa36be4a8c7fc650c()
            {
                FInstanceTypeHandle = typeof(EStorageException).TypeHandle;
            }
        }
    }
}
