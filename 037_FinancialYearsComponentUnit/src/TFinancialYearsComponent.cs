/*
 * Declares a nested type that records TFinancialYearsComponent's type handle and its base entry,
 * and builds new components with or without an owner.
 */
namespace FinancialYearsComponentUnit
{
    using System;
    using CYVEVIADataStorageComponentUnit;
    using CYVEVIAModelManagerComponentUnit;
    using CYVEVIAEventUnit;
    using Borland.Vcl;


    [Borland.Delphi.TUnitNameAttribute("FinancialYearsComponentUnit")]
    public partial class TFinancialYearsComponent : TMEPModelManagerComponent, IMEPEventListener
    {
        [global::System.Runtime.InteropServices.ComVisible(false), global::System.CLSCompliant(false)]
        public class k : TMEPModelManagerComponent.__n59444464c7990d2ef4545e18
        {
            public k() 
            {
                // Ties this entry to TFinancialYearsComponent and sets FClassParent to the entry
                // held in the base component's nested type.
                FInstanceTypeHandle = typeof(TFinancialYearsComponent).TypeHandle;
                FClassParent = CYVEVIAModelManagerComponentUnit.TMEPModelManagerComponent.__n59444464c7990d2ef4545e18.__nb235c1e93c71e7796b98d39c;
            }

            static k()
            {
                // ag is assigned before TFinancialYearsComponent's static constructor is forced to
                // run, so the instance already exists during that static setup.
                ag = new TFinancialYearsComponent.k();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFinancialYearsComponent).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result;
                // AOwner goes straight to the owning constructor; the result is typed object, so
                // callers must cast it.
                result = new TFinancialYearsComponent(AOwner);
                return result;
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object result;
                // This overload is declared virtual, not override, and builds a component with no
                // owner.
                result = new TFinancialYearsComponent();
                return result;
            }
        }
    }
}
