/*
 * Abstract model manager that raises property change notifications and forwards commands to the
 * app process found for its storage unit. EnqueueCommand resolves the process through
 * TStorageUnitHelper on each call and does nothing when none is found. The event's add and remove
 * write FPropertyChanged through set_PropertyChanged, and NotifyChanged reads that field.
 */
using System.ComponentModel;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using IBaseAppProcessUnit;
using CyveviaSystemTypes;
using TorvaVio;
using StorageUnitHelperUnit;

namespace CyveviaCommandModelManagerUnit
{
  [TUnitNameAttribute("CyveviaCommandModelManagerUnit")]
  public abstract class TCyveviaCommandModelManager : TMEPModelManager, INotifyPropertyChanged
  {
    internal PropertyChangedEventHandler FPropertyChanged;
    internal void NotifyChanged(string PropertyName)
    {
      if (FPropertyChanged != null)
      {
        FPropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
      }
    }
    public TCyveviaCommandModelManager() : base()
    {
    }

    public void EnqueueCommand(ICommand Command, object Parameter)
    {
      // StorageUnit is read at call time, so the lookup follows whatever unit the manager reports
      // at that moment.
      IBaseAppProcess AppProcess = TStorageUnitHelper.FindAppProcess(StorageUnit);
      if (AppProcess != null)
      {
        AppProcess.EnqueueCommand(Command, Parameter);
      }
    }

    /// <summary>
    /// Synchronized on an instance method locks on this object, so these accessors and the event's
    /// add and remove do not interleave their reads and writes of FPropertyChanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public PropertyChangedEventHandler get_PropertyChanged()
    {
      PropertyChangedEventHandler result = FPropertyChanged;
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_PropertyChanged(PropertyChangedEventHandler Value)
    {
      FPropertyChanged = Value;
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_PropertyChanged(value);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        set_PropertyChanged(null);
      }
    }
    static TCyveviaCommandModelManager()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaCommandModelManagerUnit.Units.CyveviaCommandModelManagerUnit).TypeHandle);
    }
  }
}
