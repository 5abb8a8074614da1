/*
 * View model base that holds an app process reference and reports its own disposal back to that
 * process. Assigning AppProcess stores the reference, runs the overridable Init hook and then
 * raises a change notification for "AppProcess", so Init already sees the new value. Dispose goes
 * through DoDispose, which calls the virtual Dispose(bool) at most once.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Core;

namespace AppProcessViewModelUnit
{
  [TUnitNameAttribute("AppProcessViewModelUnit")]
  public partial class AppProcessViewModel : BaseViewModel, IDisposable
  {
    internal IBaseAppProcessUnit.IBaseAppProcess FAppProcess = null;
    internal bool FDisposed;

    internal void DoDispose(bool disposing)
    {
      if (!FDisposed)
      {
        Dispose(disposing);
      }
      FDisposed = true;
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing && FAppProcess != null)
      {
        // Tells the process its main view model is gone, then drops the reference so a later call
        // finds null.
        FAppProcess.MainViewModelDisposed();
        FAppProcess = null;
      }
    }
  }

  public partial class AppProcessViewModel
  {

    [Browsable(false)]
    public IBaseAppProcessUnit.IBaseAppProcess AppProcess
    {
      get
      {
        IBaseAppProcessUnit.IBaseAppProcess result = FAppProcess;
        return result;
      }
      set
      {
        FAppProcess = value;
        Init();
        NotifyChanged("AppProcess");
      }
    }

    public virtual void Init()
    {
    }

    public void Dispose()
    {
      DoDispose(true);
      GC.SuppressFinalize(this);
    }
    static AppProcessViewModel()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AppProcessViewModelUnit.Units.AppProcessViewModelUnit).TypeHandle);
    }
  }
}
