/*
 * The nested helper ax records the TPaperTrayList type handle, links it to a parent helper and
 * creates empty tray lists through one shared object.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace RenderOptionsUnit
{
    [TUnitName("RenderOptionsUnit")]
    public partial class TPaperTrayList : TStringList, IDisposable
    {
        #region Nested type: ax

        [ComVisible(false), CLSCompliant(false)]
        public partial class ax : __nc06299aa81f37dc9f40982cd
        {
            public ax()
            {
                FInstanceTypeHandle = typeof(TPaperTrayList).TypeHandle;
                // The parent is the object held in the static field of ax's own base helper.
                FClassParent = __nc06299aa81f37dc9f40982cd.__nb235c1e93c71e7796b98d39c;
            }
            static ax()
            {
                // pv is set before the TPaperTrayList class constructor is forced.
                pv = new ax();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPaperTrayList).TypeHandle);
            }
            /// <summary>
            /// Uses the parameterless TPaperTrayList constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                var temp = new TPaperTrayList();
                return temp;
            }
        }
        #endregion
    }
}
