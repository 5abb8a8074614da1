/*
 * Registers TDelfModelManagerCreator with TMEPModelManagerFactory under TDelfModelManager.TTypeKey
 * when this unit's class constructor runs, and Finalization removes that registration again.
 */
using System.Runtime.CompilerServices;
using CYVEVIAModelManagerFactoryUnit;

namespace DelfModelManagerUnit.Units
{
    /// <summary>The unit class of DelfModelManagerUnit: registers the Delf model manager's creator with the model manager factory.</summary>
    public sealed class DelfModelManagerUnit
    {
        public static void Finalization()
        {
            // Removing a key that is not registered leaves the factory unchanged.
            TMEPModelManagerFactory.UnregisterModelManager(TDelfModelManager.TTypeKey);
        }

        static DelfModelManagerUnit()
        {
            // Runs the class constructors of the units used here before this unit registers
            // anything with them.
            RuntimeHelpers.RunClassConstructor(typeof(TorvaVio.Units.TorvaVio).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAModelManagerFactoryUnit.Units.CYVEVIAModelManagerFactoryUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfModelUnit.Units.DelfModelUnit).TypeHandle);
            // Queues Finalization with the Delphi runtime so that the registration below is undone
            // at shutdown.
            Borland.Delphi.Units.System._AddFinalization(new Borland.Delphi.Units._FinalizeHandler(Finalization));
            TMEPModelManagerFactory.RegisterModelManager(TDelfModelManager.TTypeKey, new TDelfModelManagerCreator());
        }
    }
}
