namespace RatesXml
{
    public partial class TRateGroupXml
    {
        public partial class TRateGroupXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TRateGroupXmlClass ClassesInstance;
        }
    }

    public partial class TRateXml
    {
        public partial class TRateXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TRateXmlClass ClassesInstance;
        }
    }

    public partial class TRatesXml
    {
        public partial class TRatesXmlClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TRatesXmlClass ClassesInstance;
        }
    }
}
