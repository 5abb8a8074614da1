/*
 * Helpers that raise PropertyChanged through a handler the caller passes in, since an event can
 * only be raised inside its own class.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ZALRIZA.BasicDevelopmentKit.WPF.Others
{
    /// <summary>
    /// 属性变更通知
    /// </summary>
    public static class INotifyPropertyChangedExtension
    {
        public static void NotifyPropertyChanged(this object sender, PropertyChangedEventHandler handler, string name)
        {
            handler?.Invoke(sender, new PropertyChangedEventArgs(name));
        }

        /// <summary> 值不同时写入并通知 </summary>
        public static bool UpdateProperty<T>(this INotifyPropertyChanged sender, ref T propertyValue, T newValue, PropertyChangedEventHandler handler, string name)
        {
            // Uses EqualityComparer<T>.Default, so an equal value, including null over null,
            // leaves the field unchanged, raises nothing and returns false.
            if (EqualityComparer<T>.Default.Equals(propertyValue, newValue)) return false;
            propertyValue = newValue;
            NotifyPropertyChanged(sender, handler, name);
            return true;
        }
    }
}
