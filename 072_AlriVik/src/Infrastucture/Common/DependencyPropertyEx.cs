using System;
using System.ComponentModel;
using System.Windows;

namespace AlriVik.Infrastucture.Common
{
    /// <summary>
    /// 依赖属性扩展方法
    /// </summary>
    public static class DependencyPropertyEx
    {
        /// <summary>
        /// 注册属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="property"></param>
        /// <param name="handler"></param>
        public static void RegistPropertyChangeNotify<T>(this T obj, DependencyProperty property, Action handler) where T : DependencyObject
        {
            // The descriptor is looked up for the static type T, not obj's runtime type.
            DependencyPropertyDescriptor desc = DependencyPropertyDescriptor.FromProperty(property, typeof(T));
            // The wrapping handler is kept so the subscription can be removed with RemoveValueChanged
            // when a FrameworkElement is unloaded, and added again when it is loaded.
            EventHandler onChanged = (s, e) =>
{
    handler();
};
            desc.AddValueChanged(obj, onChanged);
            FrameworkElement element = obj as FrameworkElement;
            if (element != null)
            {
                element.Unloaded += (s, e) => desc.RemoveValueChanged(obj, onChanged);
                element.Loaded += (s, e) =>
                {
                    desc.RemoveValueChanged(obj, onChanged);
                    desc.AddValueChanged(obj, onChanged);
                };
            }
        }
    }
}
