/*
 * Runs unit-level setup and teardown for the rates manager. The static constructor forces the
 * static constructors of the units this one depends on, in listed order. It then registers
 * Finalization as a finalize handler and calls Initialization. Finalization releases the shared
 * TRatesManager through its metaclass.
 */
namespace RatesManagerUnit.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl.Units;
    using System;
    using System.Runtime.CompilerServices;

    public sealed class RatesManagerUnit
    {
        /// <summary>
        /// Each key has the form unit name, colon, identifier, and the attribute marks the constant
        /// as a resource key rather than message text.
        /// </summary>
        [TResourceKeyString]
        public const string RatesInvalidGroup = "RatesManagerUnit:RatesInvalidGroup";
        [TResourceKeyString]
        public const string RatesNotInitialized = "RatesManagerUnit:RatesNotInitialized";

        static RatesManagerUnit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(RatesManagerUnit).TypeHandle);
            // The dependency list runs top to bottom, so each listed unit's static initialization
            // completes before this unit registers its own handler.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(RatesXml.Units.RatesXml).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DorviLio.Units.DorviLio).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfTypesUnit.Units.DelfTypesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfInterfaceUnit.Units.DelfInterfaceUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfAddressUnit.Units.DelfAddressUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(PelviZo.Units.PelviZo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemUtils.Units.CyveviaSystemUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CYVEVIASettingsUnit.Units.CYVEVIASettingsUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(PrilaRio.Units.PrilaRio).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfConstantUnit.Units.DelfConstantUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfFieldsUnit.Units.DelfFieldsUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfAttributesUnit.Units.DelfAttributesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XmlObject.Units.XmlObject).TypeHandle);
            // Finalization is handed over as a _FinalizeHandler delegate before Initialization is
            // called.
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
            Initialization();
        }

        public static void Finalization()
        {
            // The release goes through the shared TRatesManagerClass.Instance metaclass, not
            // through a manager object held by this unit.
            TRatesManager.ReleaseInstance(TRatesManager.TRatesManagerClass.Instance);
        }

        /// <summary>
        /// Has no body, so calling it has no effect; the static constructor still calls it after
        /// Finalization is registered.
        /// </summary>
        public static void Initialization()
        {
        }

        private static class ClassesInstance
        {
            private static TRatesManager TRatesManager;
            private static ERatesException ERatesException;
        }
    }
}
