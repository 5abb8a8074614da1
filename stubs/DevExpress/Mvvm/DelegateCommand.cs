// Stand-in for the DevExpress type DevExpress.Mvvm.DelegateCommand (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm {
    using System.Windows.Input;
    /// <summary>A command that calls delegates with a typed parameter.</summary>
    public class DelegateCommand<T> : ICommand {
        readonly Action<T> execute;
        readonly Func<T, bool> canExecute;
        public DelegateCommand(Action<T> execute) : this(execute, null) { }
        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute) { this.execute = execute; this.canExecute = canExecute; }
        public event EventHandler CanExecuteChanged { add { CommandManager.RequerySuggested += value; } remove { CommandManager.RequerySuggested -= value; } }
        public bool CanExecute(T parameter) { return canExecute == null || canExecute(parameter); }
        public void Execute(T parameter) { if(CanExecute(parameter)) execute(parameter); }
        /// <summary>
        /// Casts directly, so a parameter of another type throws InvalidCastException; DevExpress
        /// DelegateCommand&lt;T&gt; first tries converting it to T.
        /// </summary>
        bool ICommand.CanExecute(object parameter) { return CanExecute(parameter == null ? default(T) : (T)parameter); }
        void ICommand.Execute(object parameter) { Execute(parameter == null ? default(T) : (T)parameter); }
    }
}
