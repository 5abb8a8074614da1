/*
 * Sets up and tears down the list object held in the static field
 * TReportCompilerReferenceList.FInstance. The static constructor starts the runtime, Contnrs, the
 * model manager, data provider and XBRL units. It then passes Finalization, wrapped in a
 * _FinalizeHandler, to __na72c6c8fc57917a5275fac75, and last calls Initialization, which clears
 * FInstance and sets FCurrId to 0. Finalization frees whatever FInstance holds and leaves the
 * field null.
 */
namespace ReportCompilerReferenceUnit.Units {
    using System;
    using Borland.Vcl;
    using Borland.Delphi;
    
    
    public sealed class ReportCompilerReferenceUnit {
        static ReportCompilerReferenceUnit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ReportCompilerReferenceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DocumentGeneratorModelManagerUnit.Units.DocumentGeneratorModelManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DataProviderInterfaceUnit.Units.DataProviderInterfaceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlInstanceUnit.Units.XbrlInstanceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlPackageTypes.Units.XbrlPackageTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlValueDefinitionUnit.Units.XbrlValueDefinitionUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlValueBaseUnit.Units.XbrlValueBaseUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlUtilsUnit.Units.XbrlUtilsUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlInstanceValueUnit.Units.XbrlInstanceValueUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlNameSpaceUnit.Units.XbrlNameSpaceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlTupleValueDefinitionUnit.Units.XbrlTupleValueDefinitionUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlEnumValueDefinitionUnit.Units.XbrlEnumValueDefinitionUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlExportElementSettingUnit.Units.XbrlExportElementSettingUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            // This handoff comes before Initialization, so it has already happened by the time the
            // two fields are reset.
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi.Units._FinalizeHandler(Finalization));
            Initialization();
        }
        
        public static void Finalization() {
            // A ref argument must be a variable of exactly the parameter's type, so the field is
            // first copied into an object local.
            object instance = TReportCompilerReferenceList.FInstance;
            // FreeAndNil frees the object and sets the local to null.
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref instance);
            // With the local now null, the as cast yields null and FInstance ends up null. Without
            // this write-back, FInstance would still point at the freed object.
            TReportCompilerReferenceList.FInstance = instance as TReportCompilerReferenceList;
        }
        
        public static void Initialization() {
            // The list starts out absent and FCurrId starts at 0. Both are static, so these values
            // hold for the whole program until something assigns them.
            TReportCompilerReferenceList.FInstance = null;
            TReportCompilerReferenceList.FCurrId = 0;
        }
    }
}
