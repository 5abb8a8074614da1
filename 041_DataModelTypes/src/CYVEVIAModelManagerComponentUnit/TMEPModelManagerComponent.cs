using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace CYVEVIAModelManagerComponentUnit
{
    /// <summary>
    /// The component a form is given to reach a model manager of a storage unit at design time;
    /// the kinds of model manager derive their components from it. It holds the storage unit
    /// whose manager it gives.
    /// </summary>
    [TUnitName("CYVEVIAModelManagerComponentUnit")]
    public class TMEPModelManagerComponent : Component
    {
        /// <summary>The class reference of TMEPModelManagerComponent.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class __n59444464c7990d2ef4545e18 : __na21253d601aa31a4612b438b
        {
            public static readonly __n59444464c7990d2ef4545e18 __nb235c1e93c71e7796b98d39c = new __n59444464c7990d2ef4545e18();

            public __n59444464c7990d2ef4545e18()
            {
                FInstanceTypeHandle = typeof(TMEPModelManagerComponent).TypeHandle;
            }

            public virtual object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TMEPModelManagerComponent(AOwner);
            }
        }

        public PelviZo.TMEPStorageUnit StorageUnit;

        public TMEPModelManagerComponent()
        {
        }

        public TMEPModelManagerComponent(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }
    }
}
