/*
 * Represents the engine's Nothing as one shared instance, with empty text and Int 0.
 */
namespace Cyvevia.Engines.Delf.Base
{
    public class ValueNothing : Value
    {
        public static readonly ValueNothing valueNothing = new ValueNothing();

        public override bool Nothing
        {
            get { return true; }
        }

        public override string String
        {
            get { return string.Empty; }
        }

        public override string Encoded
        {
            // The encoded form comes from EncodedParser.Date with the Nothing attribute, not from
            // the empty String.
            get { return EncodedParser.Date(string.Empty, ValueAttributes.Nothing); }
        }
    }
}
