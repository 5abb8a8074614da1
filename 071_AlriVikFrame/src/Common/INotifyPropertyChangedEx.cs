using System;
using System.ComponentModel;
using System.Linq.Expressions;
using AlriVik.Frame.Common;

namespace AlriVik.Frame
{
    /// <summary>
    /// Runs an action whenever one property of an object changes (the property named by a lambda).
    /// </summary>
    public static class INotifyPropertyChangedEx
    {
        /// <summary>
        /// On each change of the property the action gets its new value as T (for a row, its data when that is a T; else default).
        /// </summary>
        public static void Subscribe<T>(this INotifyPropertyChanged source, Expression<Func<object>> property, Action<T> action)
        {
            Listen(source, property, value => action(value is T t ? t : value is IItemViewModel item && item.Value is T v ? v : default(T)));
        }

        /// <summary>属性变更时执行（参数为新值）</summary>
        public static void Subscribe(this INotifyPropertyChanged source, Expression<Func<object>> property, Action<object> action)
        {
            Listen(source, property, action);
        }

        /// <summary>属性变更时执行（参数为新值）</summary>
        public static void SubscribeListeners<T>(this INotifyPropertyChanged source, Expression<Func<object>> property, Action<T> action)
        {
            Listen(source, property, value => action((T)value));
        }

        private static void Listen(INotifyPropertyChanged source, LambdaExpression property, Action<object> action)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            var name = (body as MemberExpression)?.Member.Name ?? throw new ArgumentException("The expression must name a property.", nameof(property));
            var getter = Expression.Lambda<Func<object>>(Expression.Convert(body, typeof(object))).Compile();
            source.PropertyChanged += (s, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                    action(getter());
            };
        }
    }
}
