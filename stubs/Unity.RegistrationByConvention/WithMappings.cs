// Stand-in for Unity.RegistrationByConvention.WithMappings (Unity extension package, not served).
using System;
using System.Collections.Generic;

namespace Unity.RegistrationByConvention
{
    /// <summary>Which types a convention-registered type is mapped from.</summary>
    public static class WithMappings
    {
        /// <summary>Every interface the type implements.</summary>
        public static IEnumerable<Type> FromAllInterfaces(Type implementationType)
        {
            return implementationType.GetInterfaces();
        }
    }
}
