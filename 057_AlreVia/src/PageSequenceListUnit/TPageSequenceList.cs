/*
 * The nested helper at records the TPageSequenceList type handle and creates new lists with no
 * arguments, through one shared helper object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace PageSequenceListUnit
{
    [TUnitName("PageSequenceListUnit")]
    public partial class TPageSequenceList : IDisposable
    {
        #region Nested type: at

        [ComVisible(false), CLSCompliant(false)]
        public partial class at : __na21253d601aa31a4612b438b
        {
            public at()
            {
                FInstanceTypeHandle = typeof(TPageSequenceList).TypeHandle;
            }
            static at()
            {
                // pr holds the at instance before the TPageSequenceList class constructor is
                // forced.
                pr = new at();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPageSequenceList).TypeHandle);
            }
            /// <summary>
            /// Uses the parameterless TPageSequenceList constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                var temp = new TPageSequenceList();
                return temp;
            }
        }
        #endregion
    }
}
