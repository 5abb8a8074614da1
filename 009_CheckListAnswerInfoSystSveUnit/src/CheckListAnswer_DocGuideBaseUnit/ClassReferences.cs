/*
 * Gives TChLiAnswer_DocGuideBase a class reference, kb, whose constructor stores that class's type
 * handle in the inherited FInstanceTypeHandle field.
 */
using Borland.Delphi;

namespace CheckListAnswer_DocGuideBaseUnit
{
    public abstract partial class TChLiAnswer_DocGuideBase
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class kb : __na21253d601aa31a4612b438b
        {
            public kb()
            {
                FInstanceTypeHandle = typeof(TChLiAnswer_DocGuideBase).TypeHandle;
            }
        }
    }
}
