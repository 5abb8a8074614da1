// Stand-in for the DevExpress type DevExpress.Mvvm.UI.Native.DependencyPropertyRegistrator (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.UI.Native {
    using System.Linq.Expressions;
    /// <summary>Fluent registration of the dependency properties of T, named after the CLR member in each expression.</summary>
    public class DependencyPropertyRegistrator<T> where T : DependencyObject {
        class StyleKeyAccess : FrameworkElement { public static DependencyProperty Property { get { return DefaultStyleKeyProperty; } } }
        public static DependencyPropertyRegistrator<T> New() { return new DependencyPropertyRegistrator<T>(); }

        static string GetName(LambdaExpression expression) {
            var body = expression.Body;
            if(body is UnaryExpression unary) body = unary.Operand;
            if(body is MemberExpression member) return member.Member.Name;
            if(body is MethodCallExpression call) {
                string name = call.Method.Name;
                return name.StartsWith("Get") ? name.Substring(3) : name;
            }
            throw new ArgumentException("expression");
        }
        static PropertyChangedCallback Changed<TOwner>(Action<TOwner, DependencyPropertyChangedEventArgs> changed) {
            return changed == null ? (PropertyChangedCallback)null : (d, e) => changed((TOwner)(object)d, e);
        }
        static CoerceValueCallback Coerce<TOwner, TProperty>(Func<TOwner, TProperty, TProperty> coerce) {
            return coerce == null ? (CoerceValueCallback)null : (d, v) => coerce((TOwner)(object)d, (TProperty)v);
        }

        public DependencyPropertyRegistrator<T> OverrideDefaultStyleKey() {
            StyleKeyAccess.Property.OverrideMetadata(typeof(T), new FrameworkPropertyMetadata(typeof(T)));
            return this;
        }

        public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue, FrameworkPropertyMetadataOptions? options = null) {
            return Register(property, out propertyField, defaultValue, (Action<T, DependencyPropertyChangedEventArgs>)null, null, options);
        }
        public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue, Action<T> changedCallback, FrameworkPropertyMetadataOptions? options = null) {
            return Register(property, out propertyField, defaultValue, (d, e) => changedCallback(d), null, options);
        }
        public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue, Action<T, DependencyPropertyChangedEventArgs> changedCallback, FrameworkPropertyMetadataOptions? options = null) {
            return Register(property, out propertyField, defaultValue, changedCallback, null, options);
        }
        public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue, Action<T, TProperty, TProperty> changedCallback, FrameworkPropertyMetadataOptions? options = null) {
            return Register(property, out propertyField, defaultValue, (d, e) => changedCallback(d, (TProperty)e.OldValue, (TProperty)e.NewValue), null, options);
        }
        public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty propertyField, TProperty defaultValue, Action<T, DependencyPropertyChangedEventArgs> changedCallback, Func<T, TProperty, TProperty> coerceCallback, FrameworkPropertyMetadataOptions? options = null) {
            propertyField = DependencyProperty.Register(GetName(property), typeof(TProperty), typeof(T),
                new FrameworkPropertyMetadata(defaultValue, options ?? FrameworkPropertyMetadataOptions.None, Changed(changedCallback), Coerce(coerceCallback)));
            return this;
        }

        public DependencyPropertyRegistrator<T> RegisterReadOnly<TProperty>(Expression<Func<T, TProperty>> property, out DependencyPropertyKey propertyFieldKey, out DependencyProperty propertyField, TProperty defaultValue, FrameworkPropertyMetadataOptions? options = null) {
            return RegisterReadOnly(property, out propertyFieldKey, out propertyField, defaultValue, (Action<T, DependencyPropertyChangedEventArgs>)null, options);
        }
        public DependencyPropertyRegistrator<T> RegisterReadOnly<TProperty>(Expression<Func<T, TProperty>> property, out DependencyPropertyKey propertyFieldKey, out DependencyProperty propertyField, TProperty defaultValue, Action<T> changedCallback, FrameworkPropertyMetadataOptions? options = null) {
            return RegisterReadOnly(property, out propertyFieldKey, out propertyField, defaultValue, (d, e) => changedCallback(d), options);
        }
        public DependencyPropertyRegistrator<T> RegisterReadOnly<TProperty>(Expression<Func<T, TProperty>> property, out DependencyPropertyKey propertyFieldKey, out DependencyProperty propertyField, TProperty defaultValue, Action<T, DependencyPropertyChangedEventArgs> changedCallback, FrameworkPropertyMetadataOptions? options = null) {
            propertyFieldKey = DependencyProperty.RegisterReadOnly(GetName(property), typeof(TProperty), typeof(T),
                new FrameworkPropertyMetadata(defaultValue, options ?? FrameworkPropertyMetadataOptions.None, Changed(changedCallback)));
            propertyField = propertyFieldKey.DependencyProperty;
            return this;
        }

        public DependencyPropertyRegistrator<T> RegisterAttached<TProperty>(Expression<Func<T, TProperty>> getter, out DependencyProperty propertyField, TProperty defaultValue, FrameworkPropertyMetadataOptions? options = null) {
            return RegisterAttached<T, TProperty>(getter, out propertyField, defaultValue, null, options);
        }
        public DependencyPropertyRegistrator<T> RegisterAttached<TProperty>(Expression<Func<T, TProperty>> getter, out DependencyProperty propertyField, TProperty defaultValue, Action<DependencyObject, DependencyPropertyChangedEventArgs> changedCallback, FrameworkPropertyMetadataOptions? options = null) {
            return RegisterAttached<T, TProperty>(getter, out propertyField, defaultValue, changedCallback, options);
        }
        public DependencyPropertyRegistrator<T> RegisterAttached<TElement, TProperty>(Expression<Func<TElement, TProperty>> getter, out DependencyProperty propertyField, TProperty defaultValue, FrameworkPropertyMetadataOptions? options = null) {
            return RegisterAttached<TElement, TProperty>(getter, out propertyField, defaultValue, null, options);
        }
        public DependencyPropertyRegistrator<T> RegisterAttached<TElement, TProperty>(Expression<Func<TElement, TProperty>> getter, out DependencyProperty propertyField, TProperty defaultValue, Action<DependencyObject, DependencyPropertyChangedEventArgs> changedCallback, FrameworkPropertyMetadataOptions? options = null) {
            propertyField = DependencyProperty.RegisterAttached(GetName(getter), typeof(TProperty), typeof(T),
                new FrameworkPropertyMetadata(defaultValue, options ?? FrameworkPropertyMetadataOptions.None, changedCallback == null ? null : new PropertyChangedCallback(changedCallback)));
            return this;
        }

        public DependencyPropertyRegistrator<T> OverrideMetadata<TProperty>(DependencyProperty property, Action<T> changedCallback, Func<T, TProperty, TProperty> coerceCallback = null, FrameworkPropertyMetadataOptions? options = null) {
            property.OverrideMetadata(typeof(T), new FrameworkPropertyMetadata(property.DefaultMetadata.DefaultValue, options ?? FrameworkPropertyMetadataOptions.None,
                changedCallback == null ? null : new PropertyChangedCallback((d, e) => changedCallback((T)d)), Coerce(coerceCallback)));
            return this;
        }
    }
}
