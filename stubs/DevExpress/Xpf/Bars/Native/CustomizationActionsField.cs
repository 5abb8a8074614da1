// Stand-in for the DevExpress type DevExpress.Xpf.Bars.Native.CustomizationActionsField (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars.Native {
    using System.Collections.ObjectModel;
    using System.Linq;
    /// <summary>The customization actions a control holds; Execute runs them all on a context.</summary>
    public class CustomizationActionsField {
        public DependencyObject Owner { get; }
        public ObservableCollection<IControllerAction> Value { get; } = new ObservableCollection<IControllerAction>();
        public CustomizationActionsField(DependencyObject owner, bool isPrivate) { Owner = owner; }
        public void Execute(DependencyObject context) {
            foreach(var action in Value.ToList()) action.Execute(context ?? Owner);
        }
    }
}
