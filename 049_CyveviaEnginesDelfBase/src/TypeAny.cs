/*
 * Parses text for the encoded types any, date and ssn, sending unset and empty values to the
 * shared Undefined and Nothing singletons.
 */
namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>The encoded types (any, date, ssn): their values travel as "&lt;&lt;…&gt;&gt;" text.</summary>
    public class TypeAny : Type
    {
        public TypeAny(int typeNo, string name)
            : base(typeNo, name)
        {
        }

        public override Value parseValue(string text)
        {
            if (text == null || text == "Undefined")
                return ValueUndefined.valueUndefined;
            // Only date and ssn are checked here: if nothing is left after RemoveDateAndSsnSyntax,
            // the value is Nothing. Type any skips this check.
            if (text == "Nothing" || (TypeNo != TYPE_ANY && EncodedParser.RemoveDateAndSsnSyntax(text).Length == 0))
                return ValueNothing.valueNothing;
            switch (TypeNo)
            {
                case TYPE_DATE:
                    return new ValueDate(text);
                case TYPE_SSN:
                    return new ValueSsn(text);
                // Type any keeps the raw text, encoded syntax included.
                default:
                    return new ValueString(text);
            }
        }
    }
}
