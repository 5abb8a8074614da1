/*
 * Gives TSequenceList and TSequenceItem each a nested class reference. One shared Instance is
 * created when that nested class is initialized, and its constructor stores the outer type's
 * handle in the inherited FInstanceTypeHandle. The two references share the same base and differ
 * only in the type they record.
 */
namespace XbrlComplexTypeUnit
{
    public partial class TSequenceList
    {
        /// <summary>
        /// Class reference of TSequenceList.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class TSequenceListClass : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly TSequenceListClass Instance = new TSequenceListClass();

            public TSequenceListClass()
            {
                this.FInstanceTypeHandle = typeof(TSequenceList).TypeHandle;
            }
        }
    }

    public abstract partial class TSequenceItem
    {
        /// <summary>
        /// Class reference of TSequenceItem.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class TSequenceItemClass : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly TSequenceItemClass Instance = new TSequenceItemClass();

            public TSequenceItemClass()
            {
                this.FInstanceTypeHandle = typeof(TSequenceItem).TypeHandle;
            }
        }
    }
}
