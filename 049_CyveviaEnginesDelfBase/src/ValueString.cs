/*
 * Holds text unchanged; Int and Double keep the base defaults of 0.
 */
namespace Cyvevia.Engines.Delf.Base
{
    public class ValueString : Value
    {
        private readonly string value;

        public ValueString(string value)
        {
            this.value = value;
        }

        public override string String
        {
            get { return value; }
        }
    }
}
