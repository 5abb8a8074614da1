namespace NjXMLAddressManagerUnit.Units
{
    public sealed partial class NjXMLAddressManagerUnit
    {
        /// <summary>
        /// The set of address kinds as text for a frame's view (its ordinal bits as a decimal number).
        /// </summary>
        public static string AddressKindsAsString(global::NjXMLAddressManagerUnit.TAddressKinds aKinds)
        {
            return ((int)aKinds).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The set AddressKindsAsString wrote; empty for a text that is no number.
        /// </summary>
        public static global::NjXMLAddressManagerUnit.TAddressKinds StringAsAddressKinds(string aText)
        {
            int value;
            if (!int.TryParse(aText, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                value = 0;
            return (global::NjXMLAddressManagerUnit.TAddressKinds)value;
        }
    }
}
