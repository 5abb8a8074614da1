/*
 * A nested class reference for EXbrlElementLoad: its constructor records that type's handle in the
 * inherited FInstanceTypeHandle, and the static readonly Instance keeps one shared object.
 */
namespace XbrlElementUnit
{
    public partial class EXbrlElementLoad
    {
        /// <summary>
        /// Class reference of EXbrlElementLoad.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class EXbrlElementLoadClass : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly EXbrlElementLoadClass Instance = new EXbrlElementLoadClass();

            public EXbrlElementLoadClass()
            {
                this.FInstanceTypeHandle = typeof(EXbrlElementLoad).TypeHandle;
            }
        }
    }
}
