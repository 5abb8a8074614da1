/*
 * Gives the mandatory-element list and the mandatory element each a nested metadata class. Each
 * class has one static Instance, built when its type initializes, which stores the outer type's
 * runtime type handle in an inherited field. The two classes differ only in whose handle they
 * record.
 */
namespace XbrlMandatoryElementUnit
{
    public partial class TXbrlMandatoryElementList
    {
        /// <summary>
        /// Class reference of TXbrlMandatoryElementList.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class TXbrlMandatoryElementListClass : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly TXbrlMandatoryElementListClass Instance = new TXbrlMandatoryElementListClass();

            public TXbrlMandatoryElementListClass()
            {
                // Records the list type's handle, not the element type's.
                this.FInstanceTypeHandle = typeof(TXbrlMandatoryElementList).TypeHandle;
            }
        }
    }

    public partial class TXbrlMandatoryElement
    {
        /// <summary>
        /// Class reference of TXbrlMandatoryElement.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class TXbrlMandatoryElementClass : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly TXbrlMandatoryElementClass Instance = new TXbrlMandatoryElementClass();

            public TXbrlMandatoryElementClass()
            {
                // Records TXbrlMandatoryElement's handle, so it must stay matched to its outer
                // class.
                this.FInstanceTypeHandle = typeof(TXbrlMandatoryElement).TypeHandle;
            }
        }
    }
}
