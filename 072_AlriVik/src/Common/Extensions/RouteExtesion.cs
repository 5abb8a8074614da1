/*
 * Returns the Controller value of the type's RouteAttribute, or the type's own name when the
 * attribute or that value is missing.
 */
using System;
using System.Reflection;

namespace AlriVik.Common.Extensions
{
    public static class RouteExtesion
    {
        public static string GetController(this Type type)
        {

            var attribute = type.GetCustomAttribute<Common.Attribute.RouteAttribute>();
            return attribute?.Controller ?? type.Name;
        }
    }
}
