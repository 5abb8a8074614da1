/*
 * Wraps an integer value, which also holds booleans as 1 and 0. Double comes from the base class,
 * which widens Int, so 7 gives 7.0.
 */
using System.Globalization;

namespace Cyvevia.Engines.Delf.Base
{
    public class ValueInt : Value
    {
        private readonly int value;

        public ValueInt(int value)
        {
            this.value = value;
        }

        /// <summary>Booleans are held as 1 or 0.</summary>
        public ValueInt(bool value)
            : this(value ? 1 : 0)
        {
        }

        /// <summary>
        /// Makes the same object the int constructor makes.
        /// </summary>
        public static ValueInt New(int value)
        {
            return new ValueInt(value);
        }

        public override int Int
        {
            get { return value; }
        }

        public override string String
        {
            // The invariant culture makes -5 print as "-5" whatever the thread's culture.
            get { return value.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
