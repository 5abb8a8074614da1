/*
 * Rotates the attached element's layout by RotateAngle while the enclosing list item's
 * CollapsedItemDecorator reports a rotated view. On load it finds the parent ListBoxEditItem,
 * locates the decorator inside it and binds the private IsRotatedView to the decorator's value. On
 * unload it removes that binding and drops the decorator. Changes to either property go through
 * UpdateTransform, which does nothing while no decorator is held.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Accordion {
    public class CollapsedItemRotateBehavior : Behavior<FrameworkElement> {
        public static readonly DependencyProperty RotateAngleProperty =
            DependencyProperty.Register("RotateAngle", typeof(double), typeof(CollapsedItemRotateBehavior), new PropertyMetadata(0.0, (d, e) => ((CollapsedItemRotateBehavior)d).UpdateTransform()));
        private static readonly DependencyProperty IsRotatedViewProperty =
            DependencyProperty.Register("IsRotatedView", typeof(bool), typeof(CollapsedItemRotateBehavior), new PropertyMetadata(false, (d, e) => ((CollapsedItemRotateBehavior)d).UpdateTransform()));
        CollapsedItemDecorator decorator;
        public double RotateAngle {
            get { return (double)GetValue(RotateAngleProperty); }
            set { SetValue(RotateAngleProperty, value); }
        }
        bool IsRotatedView {
            get { return (bool)GetValue(IsRotatedViewProperty); }
            set { SetValue(IsRotatedViewProperty, value); }
        }
        protected override void OnAttached() {
            base.OnAttached();
            AssociatedObject.Loaded += OnLoaded;
            AssociatedObject.Unloaded += OnUnloaded;
        }
        protected override void OnDetaching() {
            AssociatedObject.Loaded -= OnLoaded;
            AssociatedObject.Unloaded -= OnUnloaded;
            base.OnDetaching();
        }
        void OnLoaded(object sender, RoutedEventArgs e) {
            var item = LayoutHelper.FindParentObject<ListBoxEditItem>(AssociatedObject);
            decorator = LayoutHelper.FindElementByType<CollapsedItemDecorator>(item);
            // The decorator is stored before the binding is set, so the property change raised by
            // the new binding already passes the decorator check in UpdateTransform.
            decorator.Do(x => BindingOperations.SetBinding(this, IsRotatedViewProperty, new Binding(ItemPresenter.IsRotatedViewProperty.Name) { Source = x, Mode = BindingMode.OneWay }));
        }
        void OnUnloaded(object sender, RoutedEventArgs e) {
            // Clearing the binding first returns IsRotatedView to false while the decorator is
            // still held, so UpdateTransform removes the rotation; nulling the decorator first
            // would leave the rotation in place.
            BindingOperations.ClearBinding(this, IsRotatedViewProperty);
            decorator = null;
        }
        void UpdateTransform() {
            if(AssociatedObject == null || decorator == null)
                return;
            // For example, a rotated view with an angle of 90 gets RotateTransform(90), while an
            // angle of 0 or a non-rotated view clears the transform to null.
            AssociatedObject.LayoutTransform = IsRotatedView && RotateAngle != 0 ? new RotateTransform(RotateAngle) : null;
        }
    }
}
