/*
 * Base for command modules bound to one storage unit, fixed at construction, that pass commands to
 * the main form view model of the app process owning that unit.
 */
using System.ComponentModel;
using System.Windows.Input;
using Borland.Delphi;
using DelphiNotifyPropertyChangedUnit;
using IBaseAppProcessMainVmUnit;
using CyveviaSystemTypes;
using PelviZo;
using StorageUnitHelperUnit;

namespace CommandModuleBaseUnit
{
  [TUnitNameAttribute("CommandModuleBaseUnit")]
  public partial class TCommandModuleBase : TDelphiNotifyPropertyChanged
  {
    internal TMEPStorageUnit FStorageUnit;
    public TCommandModuleBase(TMEPStorageUnit StorageUnit) : base()
    {
      FStorageUnit = StorageUnit;
    }

    public void EnqueueCommand(ICommand Command, object Parameter)
    {
      // The lookup goes through TStorageUnitHelper and yields null when no helper is set or
      // nothing is found; a non-null object that does not implement IBaseAppProcessMainVM makes
      // this cast throw. With null the command is not enqueued anywhere.
      IBaseAppProcessMainVM AppProcessMainVm = (IBaseAppProcessMainVM)(TStorageUnitHelper.FindAppProcessMainFormViewModel(FStorageUnit));
      if (AppProcessMainVm != null)
      {
        AppProcessMainVm.EnqueueCommand(Command, Parameter);
      }
    }

    [Browsable(false)]
    public TMEPStorageUnit StorageUnit
    {
      get
      {
        TMEPStorageUnit result = FStorageUnit;
        return result;
      }
    }
    static TCommandModuleBase()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommandModuleBaseUnit.Units.CommandModuleBaseUnit).TypeHandle);
    }
  }
}
