/*
 * Describes an engine attribute's type by a number and a name, and turns attribute text into a
 * Value of the matching kind. Each of the thirteen type numbers has one shared instance below.
 * Null, "Undefined" and "Nothing" become the shared ValueUndefined and ValueNothing singletons
 * before any parsing. Numbers 0 to 9 are parsed here by group, and the three encoded types are
 * TypeAny instances whose override handles them.
 */
using System;
using System.Globalization;

namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// The type of an engine attribute. TypeNo groups: 0-3 integer based, 4 boolean, 5-8 floating
    /// point, 9 string, 10-12 encoded ("any") types.
    /// </summary>
    public class Type
    {
        public const int TYPE_ONEWAY = 0;
        public const int TYPE_HIDDEN = 1;
        public const int TYPE_SEPARATOR = 2;
        public const int TYPE_INT = 3;
        public const int TYPE_BOOL = 4;
        public const int TYPE_DOUBLE = 5;
        public const int TYPE_PERCENT = 6;
        public const int TYPE_CURRENCY = 7;
        public const int TYPE_CHECKBOX = 8;
        public const int TYPE_STRING = 9;
        public const int TYPE_ANY = 10;
        public const int TYPE_DATE = 11;
        public const int TYPE_SSN = 12;

        /// <summary>Meta tags beside the node tags (0 form, 1 instance, 2 page, 4 endless, 6 attribute).</summary>
        public enum SpecialTypes
        {
            /// <summary>
            /// BinMeta is the tag that Meta's five-argument constructor gives when no tag is
            /// passed.
            /// </summary>
            EncodedForArguments = 7,
            BinMeta = 8
        }

        /// <summary>
        /// The constructor is protected, so new type objects can only be made here or by
        /// subclasses; that is why any, date and ssn are built as TypeAny, so that its parseValue
        /// override applies to them.
        /// </summary>
        public static readonly Type typeOneway = new Type(TYPE_ONEWAY, "oneway");
        public static readonly Type typeHidden = new Type(TYPE_HIDDEN, "hidden");
        public static readonly Type typeSeparator = new Type(TYPE_SEPARATOR, "separator");
        public static readonly Type typeInt = new Type(TYPE_INT, "int");
        public static readonly Type typeBool = new Type(TYPE_BOOL, "bool");
        public static readonly Type typeDouble = new Type(TYPE_DOUBLE, "double");
        public static readonly Type typePercent = new Type(TYPE_PERCENT, "percent");
        public static readonly Type typeCurrency = new Type(TYPE_CURRENCY, "currency");
        public static readonly Type typeCheckbox = new Type(TYPE_CHECKBOX, "checkbox");
        public static readonly Type typeString = new Type(TYPE_STRING, "string");
        public static readonly Type typeAny = new TypeAny(TYPE_ANY, "any");
        public static readonly Type typeDate = new TypeAny(TYPE_DATE, "date");
        public static readonly Type typeSsn = new TypeAny(TYPE_SSN, "ssn");

        private readonly int typeNo;
        private readonly string name;

        protected Type(int typeNo, string name)
        {
            this.typeNo = typeNo;
            this.name = name;
        }

        public int TypeNo
        {
            get { return typeNo; }
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>Reads a value of this type from its text ("Nothing" and "Undefined" included).</summary>
        public virtual Value parseValue(string text)
        {
            // The match is exact and case-sensitive, so text such as "undefined" or "nothing"
            // falls through to the switch; for an integer type, int.Parse would then throw on it.
            if (text == null || text == "Undefined")
                return ValueUndefined.valueUndefined;
            if (text == "Nothing")
                return ValueNothing.valueNothing;
            switch (typeNo)
            {
                // Types 0 to 3 all parse as a plain integer in the invariant culture. int.Parse
                // throws FormatException on text such as "1.5" and OverflowException past the
                // Int32 range, for example "3000000000".
                case TYPE_ONEWAY:
                case TYPE_HIDDEN:
                case TYPE_SEPARATOR:
                case TYPE_INT:
                    return new ValueInt(int.Parse(text, CultureInfo.InvariantCulture));
                case TYPE_BOOL:
                    bool b;
                    // bool.TryParse accepts "true" and "false" in any letter case. Any other text
                    // is read as an integer, and every nonzero value means true, so "2" gives
                    // ValueInt(1) and "0" gives ValueInt(0); text that is neither form throws.
                    return bool.TryParse(text, out b) ? new ValueInt(b) : new ValueInt(int.Parse(text, CultureInfo.InvariantCulture) != 0);
                case TYPE_DOUBLE:
                case TYPE_PERCENT:
                case TYPE_CURRENCY:
                case TYPE_CHECKBOX:
                    // Types 5 to 8, checkbox included, are read as doubles with the invariant "."
                    // decimal point, so "12.5" gives 12.5 whatever the thread's culture.
                    return new ValueDouble(double.Parse(text, CultureInfo.InvariantCulture));
                default:
                    // This branch covers type 9 and any other number that reaches the base class;
                    // the text is kept exactly as given.
                    return new ValueString(text);
            }
        }
    }
}
