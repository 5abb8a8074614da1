namespace AlreVia.Units
{
    public static class AlreVia
    {
        /// <summary>
        /// The number a float text object was printed from (its unformatted value, written in the invariant culture);
        /// false when the text is no number.
        /// </summary>
        public static bool GetUnformatedValue(string UnformatedValueStr, ref double Value)
        {
            return double.TryParse(UnformatedValueStr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Value);
        }
    }
}
