// Stand-in for the DevExpress type DevExpress.Xpf.Utils.Themes.ThemeKeyExtensionBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Utils.Themes {
    using System.Windows.Markup;
    /// <summary>A resource key made of a theme key enum value and the theme name.</summary>
    public abstract class ThemeKeyExtensionBase<T> : ResourceKey {
        public T ResourceKey { get; set; }
        public string ThemeName { get; set; }
        public override System.Reflection.Assembly Assembly { get { return GetType().Assembly; } }
        public override object ProvideValue(IServiceProvider serviceProvider) { return this; }
        public override bool Equals(object obj) {
            var other = obj as ThemeKeyExtensionBase<T>;
            return other != null && other.GetType() == GetType() && Equals(other.ResourceKey, ResourceKey) && other.ThemeName == ThemeName;
        }
        public override int GetHashCode() { return (ResourceKey == null ? 0 : ResourceKey.GetHashCode()) ^ (ThemeName ?? string.Empty).GetHashCode(); }
        public override string ToString() { return typeof(T).Name + "." + ResourceKey; }
    }
}
