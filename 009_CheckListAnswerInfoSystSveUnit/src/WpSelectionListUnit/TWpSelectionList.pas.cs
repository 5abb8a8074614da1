/*
 * Nested class ff stands in for TWpSelectionList, which is IDisposable. It records the type
 * handle, keeps one ff in bru, and its factory method returns a new TWpSelectionList as an object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace WpSelectionListUnit
{
    [Borland.Delphi.TUnitName("WpSelectionListUnit")]
    public partial class TWpSelectionList : System.IDisposable
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class ff : __na21253d601aa31a4612b438b
        {
            
            public ff()
            {
                FInstanceTypeHandle = typeof(TWpSelectionList).TypeHandle;
            }
            
            static ff()
            {
                bru = new ff();
                // bru is set first, then TWpSelectionList's class constructor is forced if it has
                // not run yet.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWpSelectionList).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TWpSelectionList();
            }
        }
    }
}
