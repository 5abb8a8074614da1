/*
 * The nested helper au records the TPageSequenceItem type handle and creates items with no
 * arguments, through one shared helper object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace PageSequenceListUnit
{
    [TUnitName("PageSequenceListUnit")]
    public partial class TPageSequenceItem : IDisposable
    {
        #region Nested type: au

        [ComVisible(false), CLSCompliant(false)]
        public partial class au : __na21253d601aa31a4612b438b
        {
            public au()
            {
                FInstanceTypeHandle = typeof(TPageSequenceItem).TypeHandle;
            }
            static au()
            {
                // ps is set before the TPageSequenceItem class constructor is forced to run.
                ps = new au();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPageSequenceItem).TypeHandle);
            }
            /// <summary>
            /// Uses the parameterless TPageSequenceItem constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                var temp = new TPageSequenceItem();
                return temp;
            }
        }
        #endregion
    }
}
