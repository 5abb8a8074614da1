/*
 * Base for ICommand classes: subclasses supply Execute, CanExecute is true unless overridden, and
 * CanExecuteChanged is forwarded to CommandManager.RequerySuggested.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace WeltaTix.Commands
{
  public abstract partial class BaseCommand : ICommand
  {
    public string CommandDesecription { get; set; }

    public Visibility Visibility { get; set; } = Visibility.Visible;

    public virtual bool CanExecute(object parameter)
    {
      return true;
    }

    public abstract void Execute(object parameter);

    public event EventHandler CanExecuteChanged
    {
      // Handlers attach to the static RequerySuggested event, so WPF triggers the re-query instead
      // of the command raising it.
      add { CommandManager.RequerySuggested += value; }
      remove { CommandManager.RequerySuggested -= value; }
    }
  }
}
