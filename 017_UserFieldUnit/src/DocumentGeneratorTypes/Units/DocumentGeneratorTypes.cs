using System.Globalization;

namespace DocumentGeneratorTypes.Units
{
    /// <summary>
    /// The DocumentGeneratorTypes unit: the conversions the frames use to hand page bounds and the no-page-break
    /// option to their views as text and integers.
    /// </summary>
    public sealed class DocumentGeneratorTypes
    {
        /// <summary>
        /// The six measures in centimetres, in the record's order (width, height, left, right, top, bottom), separated
        /// by ';' with '.' as decimal separator.
        /// </summary>
        public static string XMLPageBoundsToString(global::DocumentGeneratorTypes.TXMLPageBounds aBounds)
        {
            return string.Join(";", new string[] {
                aBounds.PageWidthAsCM.ToString(CultureInfo.InvariantCulture),
                aBounds.PageHeightAsCM.ToString(CultureInfo.InvariantCulture),
                aBounds.LeftMarginAsCM.ToString(CultureInfo.InvariantCulture),
                aBounds.RightMarginAsCM.ToString(CultureInfo.InvariantCulture),
                aBounds.TopMarginAsCM.ToString(CultureInfo.InvariantCulture),
                aBounds.BottomMarginAsCM.ToString(CultureInfo.InvariantCulture) });
        }

        public static int TableUsagesToInt(global::DocumentGeneratorUITypes.TXmlTableUsages aValue)
        {
            return (int)aValue;
        }

        public static int ShowNoPageBreakToInt(global::DocumentGeneratorTypes.TShowNoPageBreak aValue)
        {
            return (int)aValue;
        }

        public static global::DocumentGeneratorTypes.TShowNoPageBreak IntToShowNoPageBreak(int aValue)
        {
            return (global::DocumentGeneratorTypes.TShowNoPageBreak)aValue;
        }
    }
}
