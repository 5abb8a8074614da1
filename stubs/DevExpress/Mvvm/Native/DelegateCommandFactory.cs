// Stand-in for the DevExpress type DevExpress.Mvvm.Native.DelegateCommandFactory (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.Native {
    using System.Windows.Input;
    /// <summary>Makes commands from delegates.</summary>
    public static class DelegateCommandFactory {
        public static ICommand Create(Action execute) { return new Command<object>(_ => execute(), null); }
        public static ICommand Create(Action execute, Func<bool> canExecute) { return new Command<object>(_ => execute(), _ => canExecute()); }
        public static ICommand Create<T>(Action<T> execute) { return new Command<T>(execute, null); }
        public static ICommand Create<T>(Action<T> execute, Func<T, bool> canExecute) { return new Command<T>(execute, canExecute); }
        class Command<T> : ICommand {
            readonly Action<T> execute;
            readonly Func<T, bool> canExecute;
            public Command(Action<T> execute, Func<T, bool> canExecute) { this.execute = execute; this.canExecute = canExecute; }
            public event EventHandler CanExecuteChanged { add { CommandManager.RequerySuggested += value; } remove { CommandManager.RequerySuggested -= value; } }
            public bool CanExecute(object parameter) { return canExecute == null || canExecute(parameter == null ? default(T) : (T)parameter); }
            /// <summary>
            /// Casts directly, so a parameter of another type throws InvalidCastException; commands
            /// from the DevExpress factory first try converting it to T.
            /// </summary>
            public void Execute(object parameter) { execute(parameter == null ? default(T) : (T)parameter); }
        }
    }
}
