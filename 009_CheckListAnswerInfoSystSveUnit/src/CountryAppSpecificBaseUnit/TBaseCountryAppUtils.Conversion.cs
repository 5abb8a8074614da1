namespace CountryAppSpecificBaseUnit
{
    public partial class TBaseCountryAppUtils
    {
        /// <summary>
        /// The new financial year's conversion tasks the program offers, one bit a task (OptionsUnit.TConvType's ordinal):
        /// all of them.
        /// </summary>
        public ushort ConversionIDs()
        {
            return (ushort)((1 << System.Enum.GetValues(typeof(OptionsUnit.TConvType)).Length) - 1);
        }

        /// <summary>
        /// How many financial years a document's accounts database keeps (a new year drops the older ones): six, the years
        /// the key ratios show.
        /// </summary>
        public int MaxAccountsManagerYears()
        {
            return 6;
        }
    }
}
