namespace AuditBasicUnit
{
    public partial class TAuditBasic
    {
        /// <summary>The class reference of TAuditBasic under the name the application object passes to its class methods.</summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class fj : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly fj box = new fj();

            public fj()
            {
                FInstanceTypeHandle = typeof(TAuditBasic).TypeHandle;
            }
        }

        /// <summary>
        /// A storage unit as the log names it: "nil" when there is none, else its id and file ("" while it has no file).
        /// </summary>
        public static string StorageUnitToString(Borland.Delphi.__na21253d601aa31a4612b438b Self, AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            if (AuditStorageUnit == null)
                return "nil";
            return "Id=" + AuditStorageUnit.StorageUnit.Id + ", File=" + AuditStorageUnit.FileName;
        }
    }
}
