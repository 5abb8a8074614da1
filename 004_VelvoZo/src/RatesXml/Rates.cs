/*
 * XML-backed model of rates: TRatesXml holds named groups, each TRateGroupXml holds rates, and
 * every TRateXml carries a year, period, kind and its numeric text. Items come from the TXmlObject
 * child list and are cast to the expected type, so a child of another type fails the cast.
 * GetRateGroup finds a group by name, and Sort orders a group's rates before lookups.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using XmlObject;

namespace RatesXml
{
    [TUnitName("RatesXml")]
    public partial class TRateGroupXml : TXmlObject
    {
        internal string FName;
        /// <summary>
        /// Read by the rate manager: true makes lookups compare periods, false makes them compare
        /// Kind.
        /// </summary>
        internal bool FPeriodic;

        internal TRateXml GetItem(int Index)
        {
            return (TRateXml)base[Index];
        }

        public void Sort()
        {
            // Reorders the child rates in place using the comparer SortByAr from the RatesXml
            // unit.
            PerformSort(new TXmlSortCompare(Units.RatesXml.SortByAr));
        }

        [IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public TRateXml this[int Index]
        {
            get => GetItem(Index);
        }

        [System.ComponentModel.Browsable(true)]
        public string Name
        {
            get => FName;
            set => FName = value;
        }

        [System.ComponentModel.Browsable(true)]
        public bool Periodic
        {
            get => FPeriodic;
            set => FPeriodic = value;
        }

        static TRateGroupXml()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.RatesXml).TypeHandle);
        }

        public TRateGroupXml(TXmlObject AOwner = null) : base(AOwner)
        {
        }
    }

    [TUnitName("RatesXml")]
    public partial class TRateXml : TXmlObject
    {
        internal int FYear;
        internal int FPeriod;
        internal string FKind;

        /// <summary>
        /// The stored text uses '.' as its decimal point, which is swapped for the current
        /// DecimalSeparator before StrToFloat. For example, "0.19" still reads as 0.19 where the
        /// separator is a comma. Text that is not a number makes StrToFloat raise.
        /// </summary>
        internal double GetValue()
        {
            return SysUtils.StrToFloat(SysUtils.StringReplace(Content, ".", SysUtils.DecimalSeparator, new Borland.Vcl.TReplaceFlags()));
        }

        [System.ComponentModel.Browsable(false)]
        public double Value
        {
            get => GetValue();
        }

        [System.ComponentModel.Browsable(true)]
        public string Kind
        {
            get => FKind;
            set => FKind = value;
        }

        [System.ComponentModel.Browsable(true)]
        public int Period
        {
            get => FPeriod;
            set => FPeriod = value;
        }

        [System.ComponentModel.Browsable(true)]
        public int Year
        {
            get => FYear;
            set => FYear = value;
        }

        static TRateXml()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.RatesXml).TypeHandle);
        }

        public TRateXml(TXmlObject AOwner = null) : base(AOwner)
        {
        }
    }

    [TUnitName("RatesXml")]
    public partial class TRatesXml : TXmlObject
    {
        internal TRateGroupXml GetItem(int Index)
        {
            return (TRateGroupXml)base[Index];
        }

        public TRateGroupXml GetRateGroup(string Name)
        {
            int Index;
            TRateGroupXml ret = null;
            for (Index = 0; Index < Count; ++Index)
            {
                if (SysUtils.AnsiSameText(this[Index].Name, Name))
                {
                    ret = this[Index];
                    break;
                }
            }

            return ret;
        }

        [IndexerName("Items")]
        [System.ComponentModel.Browsable(false)]
        public TRateGroupXml this[int Index]
        {
            get => GetItem(Index);
        }

        static TRatesXml()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.RatesXml).TypeHandle);
        }

        public TRatesXml(TXmlObject AOwner = null) : base(AOwner)
        {
        }
    }
}
