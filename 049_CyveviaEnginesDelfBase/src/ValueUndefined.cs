/*
 * Represents a never-set value as one shared instance, flagged by Undefined, with empty text and
 * Int 0.
 */
namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>The value of an attribute that was never set.</summary>
    public class ValueUndefined : Value
    {
        public static readonly ValueUndefined valueUndefined = new ValueUndefined();

        public override bool Undefined
        {
            get { return true; }
        }

        public override string String
        {
            get { return string.Empty; }
        }

        public override string Encoded
        {
            // Encodes the same way as ValueNothing, except that the Undefined attribute is passed.
            get { return EncodedParser.Date(string.Empty, ValueAttributes.Undefined); }
        }
    }
}
