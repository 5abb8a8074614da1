/*
 * Forces the type initializers of the listed units to run in a fixed order the first time this
 * unit's class is used, then calls this unit's own initialization hook.
 */
namespace DelfEngineCSharpApiInterfaceUnit.Units
{
  public sealed class DelfEngineCSharpApiInterfaceUnit
  {
    /// <summary>
    /// RunClassConstructor runs a type's static constructor at most once, so units already
    /// initialized elsewhere are skipped and only the first use pays for the chain.
    /// </summary>
    static DelfEngineCSharpApiInterfaceUnit()
    {
      // Asking for this class's own initializer while it is already running on the same thread
      // returns at once without re-entering it.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfEngineCSharpApiInterfaceUnit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfInterfaceUnit.Units.DelfInterfaceUnit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfEngineInterfaceUnit.Units.DelfEngineInterfaceUnit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfTypesUnit.Units.DelfTypesUnit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SHFolder).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaSystemUtils.Units.CyveviaSystemUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfFormattingUnit.Units.DelfFormattingUnit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfConstantUnit.Units.DelfConstantUnit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ILogDataFacadeDelphiUnit.Units.ILogDataFacadeDelphiUnit).TypeHandle);
      // Runs last, so any code placed in the hook can rely on every unit listed above being
      // initialized.
      UnitInitialization();
    }

    /// <summary>
    /// Empty; it is public, so it can also be called directly after the static constructor has
    /// already run it.
    /// </summary>
    public static void UnitInitialization()
    {
    }
  }

}
