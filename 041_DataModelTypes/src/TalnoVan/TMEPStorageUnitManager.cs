using Borland.Delphi;

namespace TalnoVan
{
    /// <summary>
    /// The manager of a program's open storage units (OpenDgdTemplatesUnit's TDgdStorageUnitManager derives from it);
    /// only its class reference is named by the files.
    /// </summary>
    [TUnitName("TalnoVan")]
    public partial class TMEPStorageUnitManager
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class __nea971027bbe933036905491d : __na21253d601aa31a4612b438b
        {
            public static readonly __nea971027bbe933036905491d __nb235c1e93c71e7796b98d39c = new __nea971027bbe933036905491d();

            public __nea971027bbe933036905491d()
            {
                FInstanceTypeHandle = typeof(TMEPStorageUnitManager).TypeHandle;
            }
        }
    }
}
