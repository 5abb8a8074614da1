/*
 * Sets the property named by a lambda such as () => x.Name through reflection and returns the
 * receiver for chaining.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace ZALRIZA.AppBase
{
    public static class PropertySetExtensions
    {
        /// <summary>
        /// 给表达式所指的属性赋值，返回对象本身以便连写
        /// </summary>
        public static TObject SetValue<TObject, TValue>(this TObject obj, Expression<Func<TValue>> property, TValue value)
        {
            var member = property.Body as MemberExpression
                ?? throw new ArgumentException("Not a property expression.", nameof(property));
            // The target is whatever the lambda's owner expression evaluates to, not obj. A static
            // property has no owner and gets a null target.
            var target = member.Expression == null ? null : Expression.Lambda(member.Expression).Compile().DynamicInvoke();
            ((PropertyInfo)member.Member).SetValue(target, value);
            return obj;
        }
    }
}
