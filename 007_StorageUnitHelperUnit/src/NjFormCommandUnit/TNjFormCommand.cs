/*
 * Delegate command that also carries form settings: a storage unit, form ID, instance, module,
 * page and parent multiple, held in plain fields behind properties. Executing it passes the
 * command itself to the execute delegate, so the delegate can read those settings from it.
 * ShowForm raises the OnShowForm handler with the command and an instance number, and does nothing
 * when no handler is set.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using DelphiDelegateCommandUnit;
using PelviZo;

namespace NjFormCommandUnit
{
  [TUnitNameAttribute("NjFormCommandUnit")]
  public partial class TNjFormCommand : TDelphiDelagateCommand
  {
    internal TMEPStorageUnit FStorageUnit;
    internal string FFormID;
    internal int FInstance;
    internal char FModule;
    internal TNjOnShowFormMethod FOnShowForm;
    internal bool FForceFocusField = false;
    internal int FPage;
    internal int FParentMultiple;

    public TNjFormCommand(TExecuteCommandMethod ExecuteMethod, TCanExecuteCommandMethod CanExecuteMethod) : base(ExecuteMethod, CanExecuteMethod)
    {
    }

    public void ShowForm(int Instance)
    {
      if (FOnShowForm != null)
      {
        // The Instance argument is passed on as given; the Instance property is not read here.
        FOnShowForm(this, Instance);
      }
    }

    public override void Execute(object parameter)
    {
      // The caller's parameter is ignored; base.Execute hands this command to the execute delegate
      // and does nothing if that delegate is null.
      base.Execute(this);
    }

    [Browsable(false)]
    public TMEPStorageUnit StorageUnit
    {
      get
      {
        TMEPStorageUnit result = FStorageUnit;
        return result;
      }
      set
      {
        FStorageUnit = value;
      }
    }
    [Browsable(false)]
    public string FormID
    {
      get
      {
        string result = FFormID;
        return result;
      }
      set
      {
        FFormID = value;
      }
    }
    [Browsable(false)]
    public int Instance
    {
      get
      {
        int result = FInstance;
        return result;
      }
      set
      {
        FInstance = value;
      }
    }
    [Browsable(false)]
    public char Module
    {
      get
      {
        char result = FModule;
        return result;
      }
      set
      {
        FModule = value;
      }
    }
    [Browsable(false)]
    public int Page
    {
      get
      {
        int result = FPage;
        return result;
      }
      set
      {
        FPage = value;
      }
    }
    [Browsable(false)]
    public int ParentMultiple
    {
      get
      {
        int result = FParentMultiple;
        return result;
      }
      set
      {
        FParentMultiple = value;
      }
    }
    [Browsable(false)]
    public event TNjOnShowFormMethod OnShowForm
    {
      // add stores the handler in FOnShowForm and remove sets it to null, under a lock on this
      // instance; get_OnShowForm and set_OnShowForm read and write the same field.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        FOnShowForm = value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        FOnShowForm = null;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNjOnShowFormMethod get_OnShowForm()
    {
      TNjOnShowFormMethod result = FOnShowForm;
      {
        return result;
      }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnShowForm(TNjOnShowFormMethod Value)
    {
      FOnShowForm = Value;
    }
    /// <summary>
    /// Runs the unit class's static constructor before this type is first used.
    /// </summary>
    static TNjFormCommand()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NjFormCommandUnit.Units.NjFormCommandUnit).TypeHandle);
    }
  }
}
