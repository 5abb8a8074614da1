/*
 * Defines nested class-reference types for TAccountFieldItem and TAccountFieldDataProviderItem.
 * Each records the type handle of the class it builds and offers a virtual factory method that
 * constructs that class. A static constructor creates one instance per type and forces the outer
 * class's static initialization to run.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using UserFieldUnit;
using System.Windows.Forms;
using AccountsManagerInterfaceUnit;
using DataProviderItemInterfaceUnit;
namespace UserFieldAccountsFrameUnit
{
    [Borland.Delphi.TUnitNameAttribute("UserFieldAccountsFrameUnit")]
    public partial class TAccountFieldItem : TUserField
    {
        [global::System.Runtime.InteropServices.ComVisible(false)]
        [global::System.CLSCompliant(false)]
        public new partial class df : TUserField.dy
        {
            public df()
            {
                // Records which concrete class this reference object stands for; here it is tied
                // to TAccountFieldItem.
                FInstanceTypeHandle = typeof(TAccountFieldItem).TypeHandle;
                FClassParent = TUserField.dy.__nb235c1e93c71e7796b98d39c;
            }
            static df()
            {
                lz = new TAccountFieldItem.df();
                // Runs TAccountFieldItem's static constructor now, so its static state is ready by
                // the time this reference object can be reached.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccountFieldItem).TypeHandle);
            }
            /// <summary>
            /// Virtual so derived reference types can override it; the new item is returned as
            /// object, and callers must cast it.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([In] string aDescription, [In] string aLongDescription, TGetAccountInfo aOnGetAccountInfo)
            {
                object Result = new TAccountFieldItem(aDescription, aLongDescription, aOnGetAccountInfo);
                return Result;
            }
        }
    }
    [Borland.Delphi.TUnitNameAttribute("UserFieldAccountsFrameUnit")]
    public partial class TAccountFieldDataProviderItem : IDataProviderItem
    {
        [global::System.Runtime.InteropServices.ComVisible(false)]
        [global::System.CLSCompliant(false)]
        public partial class dg : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public dg()
            {
                FInstanceTypeHandle = typeof(TAccountFieldDataProviderItem).TypeHandle;
            }
            static dg()
            {
                ma = new TAccountFieldDataProviderItem.dg();
                // Forces the same static initialization, here for TAccountFieldDataProviderItem.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccountFieldDataProviderItem).TypeHandle);
            }
            /// <summary>
            /// Passes the accounts manager straight to the provider item's constructor.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(AccountsManagerInterfaceUnit.IAccountsManager aAccountsManager)
            {
                object Result = new TAccountFieldDataProviderItem(aAccountsManager);
                return Result;
            }
        }
    }
}
