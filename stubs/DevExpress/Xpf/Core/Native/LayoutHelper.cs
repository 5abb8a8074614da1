// Stand-in for the DevExpress type DevExpress.Xpf.Core.Native.LayoutHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.Native {
    using System.Windows.Media;
    /// <summary>Walks the visual and logical trees.</summary>
    public static class LayoutHelper {
        public static DependencyObject GetParent(DependencyObject element) {
            if(element is Visual || element is System.Windows.Media.Media3D.Visual3D) {
                var parent = VisualTreeHelper.GetParent(element);
                if(parent != null) return parent;
            }
            return LogicalTreeHelper.GetParent(element);
        }
        public static T FindParentObject<T>(this DependencyObject element) where T : class {
            for(var current = element; current != null; current = GetParent(current))
                if(current is T found) return found;
            return null;
        }
        public static T FindAmongParents<T>(DependencyObject element, DependencyObject stopAt) where T : class {
            for(var current = element; current != null && current != stopAt; current = GetParent(current))
                if(current is T found) return found;
            return null;
        }
        public static bool IsChildElement(DependencyObject root, DependencyObject element) {
            for(var current = element; current != null; current = GetParent(current))
                if(current == root) return true;
            return false;
        }
        public static UIElement GetRoot(DependencyObject element) {
            var current = element;
            for(var parent = GetParent(current); parent != null; parent = GetParent(parent)) current = parent;
            return current as UIElement;
        }
        public static T FindElementByType<T>(DependencyObject root) where T : class {
            if(root == null) return null;
            if(root is T self) return self;
            int count = root is Visual ? VisualTreeHelper.GetChildrenCount(root) : 0;
            for(int i = 0; i < count; i++) {
                var found = FindElementByType<T>(VisualTreeHelper.GetChild(root, i));
                if(found != null) return found;
            }
            return null;
        }
        public static FrameworkElement FindElementByName(this DependencyObject root, string name) {
            if(root == null) return null;
            if(root is FrameworkElement fe && fe.Name == name) return fe;
            int count = root is Visual ? VisualTreeHelper.GetChildrenCount(root) : 0;
            for(int i = 0; i < count; i++) {
                var found = FindElementByName(VisualTreeHelper.GetChild(root, i), name);
                if(found != null) return found;
            }
            return null;
        }
        public static bool IsInVisualTree(this DependencyObject element) {
            return element is Visual && PresentationSource.FromDependencyObject(element) != null;
        }
        public static Rect GetRelativeElementRect(UIElement element, UIElement relativeTo) {
            return element.TransformToVisual(relativeTo).TransformBounds(new Rect(element.RenderSize));
        }
    }
}
