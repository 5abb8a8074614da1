/*
 * Turns a boolean into a guard that throws a plain Exception when the value is true, with the
 * message prefixed by an optional type and property name.
 */
using System;
using System.Reflection;

namespace AlriVik.Infrastucture.Assert
{
    public static class BoolExtensions
    {
        public static void Assert(this bool assertion, string message)
        {
            Assert(assertion, null, null, message);
        }

        public static void Assert(this bool assertion, Type type, PropertyInfo property, string message)
        {
            if (assertion)
            {
                // With a null type and property the prefix is empty around the dot, e.g. message
                // "bad" gives ".: bad".
                throw new Exception(string.Format("{0}.{1}: {2}", type?.Name, property?.Name, message));
            }
        }
    }
}
