/*
 * Declares a sealed unit class whose only member, a static Initialize method, has an empty body,
 * so calling it changes no state and returns at once. The using directives bring key-ratio model,
 * report, formatting, date and row-frame namespaces into scope.
 */
namespace KeyRatioReportsHelperUnit_NoMonitor_UseFromApp.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using KeyRatioModelManagerClassUnit.Units;
    using KeyRatioCalculatedValueModelUnit.Units;
    using KeyRatioVarAndConstUnit.Units;
    using KeyRatioComparativeValueModelUnit.Units;
    using KeyRatioComparativeFileModelUnit.Units;
    using KeyRatioUtilityClassesUnit.Units;
    using KeyRatioEngineModelUnit.Units;
    using DataProviderInterfaceUnit.Units;
    using ReportTypesUnit.Units;
    using ReportGeneratorManagerUnit.Units;
    using KeyRatioReportsUnit.Units;
    using CyveviaFormattingUnit.Units;
    using CyveviaSystemTypes.Units;
    using CYVEVIAMessagesUnit.Units;
    using CYVEVIADateUnit.Units;
    using MvModelUnit.Units;
    using NaCyveviaAddressUnit.Units;
    using KeyRatioResourceStrings.Units;
    using KeyRatioReportOptionFormUnit.Units;
    using KeyRatioYearModelUnit.Units;
    using AlreVia.Units;
    using FormatListUnit.Units;
    using CyveviaRowFrameUnit.Units;

    /// <summary>
    /// Sealed and with only a static member, so the class cannot be subclassed and needs no object
    /// for its method to be called.
    /// </summary>
    public sealed class KeyRatioReportsHelperUnit_NoMonitor_UseFromApp
    {
        /// <summary>
        /// Because the body is empty, a call does no setup, allocates nothing and can come before
        /// or after any other unit's initialization.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
