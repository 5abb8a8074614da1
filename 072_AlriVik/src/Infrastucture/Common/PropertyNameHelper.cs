/*
 * Extracts a member name from a lambda expression so property names need not be written as string
 * literals.
 */
using System;
using System.Linq.Expressions;

namespace AlriVik.Infrastucture.Common
{
    public static class PropertyNameHelper
    {
        public static string GetPropertyName<T>(Expression<Func<T>> propertyLambda)
        {
            if (!(propertyLambda.Body is MemberExpression me))
            {
                throw new ArgumentException("You must pass a lambda of the form: '() => Class.Property' or '() => object.Property'");
            }

            return me.Member.Name;
        }


        public static string GetPropertyName<T, TReturn>(Expression<Func<T, TReturn>> expression)
        {
            // Unlike the overload above, a body that is not a member access throws
            // InvalidCastException rather than ArgumentException.
            return ((MemberExpression)expression.Body).Member.Name;
        }
    }
}
