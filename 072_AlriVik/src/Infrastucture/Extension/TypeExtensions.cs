/*
 * Tests whether a type is, implements, or derives from a constructed form of an open generic type
 * such as List<> or IEnumerable<>. IsAssignableToGenericType checks the type and its interfaces,
 * then recurses up the base-class chain until a match or until BaseType is null.
 */
using System;

namespace AlriVik.Infrastucture.Extension
{
    public static class TypeExtensions
    {
        public static bool IsAssignableToGenericType(this Type givenType, Type genericType)
        {
            if (IsExists(givenType, genericType))
            {
                return true;
            }

            // Example: for a class deriving from List<int> with genericType List<>, the class
            // itself fails, then its base List<int> matches by generic definition.
            Type baseType = givenType.BaseType;
            if (baseType == null) return false;

            return IsAssignableToGenericType(baseType, genericType);
        }

        private static bool IsExists(Type givenType, Type genericType)
        {
            var interfaceTypes = givenType.GetInterfaces();

            foreach (var it in interfaceTypes)
            {
                // genericType must be an open definition; a closed type such as List<int> never
                // equals a GetGenericTypeDefinition result.
                if (it.IsGenericType && it.GetGenericTypeDefinition() == genericType)
                {
                    return true;
                }
            }

            if (givenType.IsGenericType && givenType.GetGenericTypeDefinition() == genericType)
            {
                return true;
            }

            return false;
        }
    }
}
