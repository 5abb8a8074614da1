/*
 * The first time ExportXbrlDebugFormUnit is touched, its static constructor initializes the Delphi
 * runtime unit, the VCL units and the application units named in its using directives, in a fixed
 * order. It forces each unit's class constructor through RuntimeHelpers and calls
 * InitializationProofs as the last step. UnitGlobals keeps a private static slot typed
 * TExportXbrlDebugForm.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using PelviZo.Units;
using XbrlInstanceUnit.Units;
using BvExportXbrlUnit.Units;
using BaseAppStorageUnit.Units;
using CYVEVIASettingsUnit.Units;
using CyveviaSystemUtils.Units;
using CYVEVIAMessagesUnit.Units;
using WordProcessorModelUnit.Units;
using XbrlExportSettingsUnit.Units;
using XbrlPackageTypes.Units;
using CYVEVIADateUnit.Units;
using CyveviaSystemTypes.Units;
using CompDataUnit.Units;

namespace ExportXbrlDebugFormUnit.Units
{
    /// <summary>
    /// Helper file for FExportXbrlDebugForm.pas.
    /// </summary>
    public sealed class ExportXbrlDebugFormUnit
    {
        /// <summary>
        /// Order matters here. Each RunClassConstructor call finishes one unit's static setup
        /// before the next starts, so a unit later in the list can rely on the earlier ones being
        /// ready. A unit that is already initialized is not run again.
        /// </summary>
        static ExportXbrlDebugFormUnit()
        {
            // This class's own constructor is already running on this thread, so this call returns
            // without entering it again.
            RuntimeHelpers.RunClassConstructor(typeof(ExportXbrlDebugFormUnit).TypeHandle);
            // The Delphi System unit comes first, ahead of the VCL units from Windows through
            // StdCtrls.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            // Application units start here, after those VCL units. ShlObj and StrUtils fall in
            // between them.
            RuntimeHelpers.RunClassConstructor(typeof(PelviZo.Units.PelviZo).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XbrlInstanceUnit.Units.XbrlInstanceUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BvExportXbrlUnit.Units.BvExportXbrlUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BaseAppStorageUnit.Units.BaseAppStorageUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ShlObj).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CYVEVIASettingsUnit.Units.CYVEVIASettingsUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemUtils.Units.CyveviaSystemUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WordProcessorModelUnit.Units.WordProcessorModelUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XbrlExportSettingsUnit.Units.XbrlExportSettingsUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XbrlPackageTypes.Units.XbrlPackageTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CYVEVIADateUnit.Units.CYVEVIADateUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemTypes.Units.CyveviaSystemTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CompDataUnit.Units.CompDataUnit).TypeHandle);
            // Runs only after every unit above is initialized, so code in InitializationProofs can
            // rely on all of them.
            InitializationProofs();
        }
        
        public static void InitializationProofs()
        {
        }
        
        /// <summary>
        /// The class is private and nested, so its field is reachable only from code inside
        /// UnitGlobals.
        /// </summary>
        private static class UnitGlobals
        {
            private static TExportXbrlDebugForm TExportXbrlDebugForm;
        }
    }
}
