// Stand-in for the DevExpress type DevExpress.Mvvm.UI.Interactivity.Behavior (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.UI.Interactivity {
    /// <summary>A behavior attached to an element of type T.</summary>
    public abstract class Behavior<T> : Freezable where T : DependencyObject {
        public T AssociatedObject { get; private set; }
        protected bool IsAttached { get { return AssociatedObject != null; } }
        /// <summary>
        /// Here a second Attach just replaces the object; DevExpress throws.
        /// </summary>
        public void Attach(DependencyObject obj) {
            if(obj == AssociatedObject) return;
            AssociatedObject = (T)obj;
            OnAttached();
        }
        public void Detach() {
            if(AssociatedObject == null) return;
            OnDetaching();
            AssociatedObject = null;
        }
        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }
        protected override Freezable CreateInstanceCore() { return (Freezable)Activator.CreateInstance(GetType()); }
    }
}
