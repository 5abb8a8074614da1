using System;
using System.Windows.Input;

namespace WeltaTix.Commands
{
  /// <summary>
  /// A command that runs the given action; without a can-execute function it is always enabled. WPF asks again
  /// whether it can run whenever the command manager requeries.
  /// </summary>
  public class DelegateCommand : ICommand
  {
    private readonly Action execute;
    private readonly Func<bool> canExecute;

    public DelegateCommand(Action execute, Func<bool> canExecute = null)
    {
      this.execute = execute;
      this.canExecute = canExecute;
    }

    public bool CanExecute(object parameter)
    {
      return canExecute == null || canExecute();
    }

    public void Execute(object parameter)
    {
      execute();
    }

    public event EventHandler CanExecuteChanged
    {
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }
  }

  /// <summary>
  /// A command whose action takes the command parameter (for example the dialog window it closes).
  /// </summary>
  public class DelegateCommand<T> : ICommand
  {
    private readonly Action<T> execute;
    private readonly Func<T, bool> canExecute;

    public DelegateCommand(Action<T> execute, Func<T, bool> canExecute = null)
    {
      this.execute = execute;
      this.canExecute = canExecute;
    }

    public bool CanExecute(object parameter)
    {
      return canExecute == null || canExecute((T)parameter);
    }

    public void Execute(object parameter)
    {
      execute((T)parameter);
    }

    public event EventHandler CanExecuteChanged
    {
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }
  }
}
