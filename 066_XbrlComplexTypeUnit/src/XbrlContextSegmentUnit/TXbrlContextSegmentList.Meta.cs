/*
 * A nested class reference whose constructor records TXbrlContextSegmentList's type handle in the
 * inherited FInstanceTypeHandle; the static readonly Instance holds one shared object made when
 * the class is initialized.
 */
namespace XbrlContextSegmentUnit
{
    public partial class TXbrlContextSegmentList
    {
        /// <summary>
        /// Class reference of TXbrlContextSegmentList.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTXbrlContextSegmentList : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly MetaTXbrlContextSegmentList Instance = new MetaTXbrlContextSegmentList();

            public MetaTXbrlContextSegmentList()
            {
                this.FInstanceTypeHandle = typeof(TXbrlContextSegmentList).TypeHandle;
            }
        }
    }
}
