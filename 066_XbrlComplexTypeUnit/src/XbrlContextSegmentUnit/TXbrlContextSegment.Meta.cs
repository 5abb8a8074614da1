/*
 * A nested class reference whose constructor records TXbrlContextSegment's type handle in the
 * inherited FInstanceTypeHandle; the static readonly Instance holds one shared object made when
 * the class is initialized.
 */
namespace XbrlContextSegmentUnit
{
    public partial class TXbrlContextSegment
    {
        /// <summary>
        /// Class reference of TXbrlContextSegment.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTXbrlContextSegment : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly MetaTXbrlContextSegment Instance = new MetaTXbrlContextSegment();

            public MetaTXbrlContextSegment()
            {
                this.FInstanceTypeHandle = typeof(TXbrlContextSegment).TypeHandle;
            }
        }
    }
}
