/*
 * The nested helper ai records the TXml type handle and creates TXml instances with no arguments,
 * through one shared helper object.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace ReportCommonUnit
{
    [TUnitName("ReportCommonUnit")]
    public partial class TXml
    {
        #region Nested type: ai

        [ComVisible(false), CLSCompliant(false)]
        public partial class ai : __na21253d601aa31a4612b438b
        {
            public ai()
            {
                FInstanceTypeHandle = typeof(TXml).TypeHandle;
            }
            static ai()
            {
                // ph holds the ai instance before the TXml class constructor is forced.
                ph = new ai();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXml).TypeHandle);
            }
            /// <summary>
            /// Uses the parameterless TXml constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                var temp = new TXml();
                return temp;
            }
        }
        #endregion
    }
}
