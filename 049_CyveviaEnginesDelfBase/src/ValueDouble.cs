/*
 * Wraps a double value and gives its truncated integer form and its invariant text.
 */
using System.Globalization;

namespace Cyvevia.Engines.Delf.Base
{
    public class ValueDouble : Value
    {
        private readonly double value;

        public ValueDouble(double value)
        {
            this.value = value;
        }

        public override int Int
        {
            // The cast truncates toward zero, so 2.9 gives 2 and -2.9 gives -2.
            get { return (int)value; }
        }

        public override double Double
        {
            get { return value; }
        }

        public override string String
        {
            // The invariant culture always uses ".", so 1.5 becomes "1.5".
            get { return value.ToString(CultureInfo.InvariantCulture); }
        }
    }
}
