// Stand-in for the DevExpress type DevExpress.Garsator.Bars.BarItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Bars {
    using System.Windows.Input;
    /// <summary>A command item of a bar or menu.</summary>
    public class BarItem : FrameworkContentElement, IBarItem, IBarManagerControllerAction {
        public object Content { get; set; }
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
        public virtual void Execute(DependencyObject context) {
            if(Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }
}
