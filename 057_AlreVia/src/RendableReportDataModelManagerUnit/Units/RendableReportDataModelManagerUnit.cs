/*
 * Registers a TRendableReportDataModelManager.TCreator with TMEPModelManagerFactory under its type
 * key once the listed units are initialized, and queues unregistering for the Delphi runtime's
 * finalization.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using CYVEVIAModelManagerFactoryUnit;

namespace RendableReportDataModelManagerUnit.Units
{
    public sealed class RendableReportDataModelManagerUnit
    {
        public static void Finalization()
        {
            TMEPModelManagerFactory.UnregisterModelManager(TRendableReportDataModelManager.TTypeKey);
        }

        public static void InitializeUnit()
        {
            // A new creator is made on each call, so calling InitializeUnit again registers
            // another one under the same key.
            TMEPModelManagerFactory.RegisterModelManager(TRendableReportDataModelManager.TTypeKey, new TRendableReportDataModelManager.TCreator());
        }

        static RendableReportDataModelManagerUnit()
        {
            var usedUnits = new[]
            {
                typeof(Borland.Delphi.Units.System),
                typeof(Borland.Vcl.Units.Classes),
                typeof(DataModelTypes.Units.DataModelTypes),
                typeof(TorvaVio.Units.TorvaVio),
                typeof(CYVEVIAModelManagerFactoryUnit.Units.CYVEVIAModelManagerFactoryUnit),
                typeof(PelviZo.Units.PelviZo),
                typeof(RendableReportDataModelUnit.Units.RendableReportDataModelUnit),
                typeof(ValsaRen.Units.ValsaRen),
                typeof(RendableReportDataViewUnit.Units.RendableReportDataViewUnit),
                typeof(Borland.Vcl.Units.SysUtils),
                typeof(RendableReportModalFormUnit.Units.RendableReportModalFormUnit)
            };
            // RendableReportDataViewUnit lists this unit, so the two form a cycle. The runtime
            // neither reruns nor waits for a static constructor already in progress on the same
            // thread, so a unit reached again mid-cycle may be only partly initialized.
            foreach (var unit in usedUnits)
            {
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            }
            // The finalizer is queued before registration, so it stays queued even if
            // InitializeUnit throws.
            Borland.Delphi.Units.System._AddFinalization(new _FinalizeHandler(Finalization));
            InitializeUnit();
        }
    }
}
