/*
 * Registers a TReportGeneratorModelManagerCreator with TMEPModelManagerFactory under
 * TReportGeneratorModelManager.TTypeKey once the listed units are initialized, and queues
 * unregistering for the Delphi runtime's finalization.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using CYVEVIAModelManagerFactoryUnit;
using ReportGeneratorManagerUnit;

namespace ReportGeneratorModelManagerUnit.Units
{
    public sealed class ReportGeneratorModelManagerUnit
    {
        public static void Finalization()
        {
            TMEPModelManagerFactory.UnregisterModelManager(TReportGeneratorModelManager.TTypeKey);
        }

        public static void InitializeUnit()
        {
            // A fresh creator is made on each call, so a second call registers again under the
            // same key.
            TMEPModelManagerFactory.RegisterModelManager(TReportGeneratorModelManager.TTypeKey, new TReportGeneratorModelManagerCreator());
        }

        static ReportGeneratorModelManagerUnit()
        {
            var usedUnits = new[]
            {
                typeof(Borland.Delphi.Units.System),
                typeof(Borland.Vcl.Units.Classes),
                typeof(TorvaVio.Units.TorvaVio),
                typeof(ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit),
                typeof(CYVEVIAModelManagerFactoryUnit.Units.CYVEVIAModelManagerFactoryUnit),
                typeof(DataModelTypes.Units.DataModelTypes)
            };
            foreach (var unit in usedUnits)
            {
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            }
            // Finalization is queued before registration, so it stays queued even if
            // InitializeUnit throws.
            Borland.Delphi.Units.System._AddFinalization(new _FinalizeHandler(Finalization));
            InitializeUnit();
        }
    }
}
