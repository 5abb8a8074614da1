namespace RatesManagerUnit
{
    public partial class TRatesManager
    {
        public partial class TRatesManagerClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TRatesManagerClass Instance;
        }
    }

    public partial class TRatesManager
    {
        internal partial class TUpdateRateFields
        {
            public partial class TUpdateRateFieldsClass
            {
                /// <summary>The class reference, set by the static constructor.</summary>
                public static TUpdateRateFieldsClass Instance;
            }
        }
    }
}
