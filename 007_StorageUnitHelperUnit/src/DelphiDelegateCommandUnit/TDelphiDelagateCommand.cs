/*
 * Command that delegates Execute and CanExecute to methods given at construction, either of which
 * may be null.
 */
using Borland.Delphi;
using DelphiCommandUnit;

namespace DelphiDelegateCommandUnit
{
  [TUnitNameAttribute("DelphiDelegateCommandUnit")]
  public partial class TDelphiDelagateCommand : TDelphiCommand
  {
    internal TExecuteCommandMethod FExecuteMethod;
    internal TCanExecuteCommandMethod FCanExecuteMethod;
    /// <summary>
    /// Example: with a can-execute method returning true but no execute method, the result is
    /// false; with no can-execute method, the result is true only if an execute method exists. The
    /// can-execute method is called before the execute method is checked for null.
    /// </summary>
    public override bool CanExecute(object parameter)
    {
      bool result;
      if (FCanExecuteMethod != null)
        if (FCanExecuteMethod(parameter) && FExecuteMethod != null)
        {
          result = true;
        }
        else
        {
          result = false;
        }
      else
        result = FExecuteMethod != null;
      return result;
    }

    public override void Execute(object parameter)
    {
      // With no execute method, Execute returns without doing anything.
      if (FExecuteMethod != null)
      {
        FExecuteMethod(parameter);
      }
    }
    public TDelphiDelagateCommand(TExecuteCommandMethod ExecuteMethod, TCanExecuteCommandMethod CanExecuteMethod) : base()
    {
      FExecuteMethod = ExecuteMethod;
      FCanExecuteMethod = CanExecuteMethod;
    }
    static TDelphiDelagateCommand()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelphiDelegateCommandUnit.Units.DelphiDelegateCommandUnit).TypeHandle);
    }
  }
}
