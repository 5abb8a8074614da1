/*
 * Carries a route string for a class; it is set once at construction and inherited by subclasses.
 */
using System;

namespace AlriVik.Common.Attributes
{
    [AttributeUsage( AttributeTargets.Class,Inherited =true,AllowMultiple =false)]
    public sealed class ApiRouteAttribute : System.Attribute
    {
        public string Route { get; private set; }
        public ApiRouteAttribute( string route)
        {
            Route = route;
        }
    }
}
