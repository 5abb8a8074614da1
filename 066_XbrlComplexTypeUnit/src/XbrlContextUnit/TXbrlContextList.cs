using System.Collections.Generic;
using System.Security;
using Borland.Delphi;
using XbrlPackageTypes;

namespace XbrlContextUnit
{
    /// <summary>
    /// A context of an instance: the company and the period (its start and end) or day its values stand for. The id tells
    /// the year and kind: "period0" the current year, "balans1" the last day of the year before.
    /// </summary>
    [TUnitName("XbrlContextUnit")]
    public class TXbrlContext
    {
        internal readonly string FId;
        internal readonly TXbrlPeriodType FPeriodType;
        internal readonly TDateTime FStartDate;
        internal readonly TDateTime FEndDate;

        public TXbrlContext(string aId, TXbrlPeriodType aPeriodType, TDateTime aStartDate, TDateTime aEndDate)
        {
            FId = aId;
            FPeriodType = aPeriodType;
            FStartDate = aStartDate;
            FEndDate = aEndDate;
        }

        public string Id
        {
            get { return FId; }
        }

        public TXbrlPeriodType PeriodType
        {
            get { return FPeriodType; }
        }

        public TDateTime StartDate
        {
            get { return FStartDate; }
        }

        public TDateTime EndDate
        {
            get { return FEndDate; }
        }

        /// <summary>The context as an instance declares it (the company's identifier under the scheme, the segment's nodes, if any).</summary>
        public string GetAsXml(string aScheme, string aIdentifier, string aSegmentNodes)
        {
            string Segment = string.IsNullOrEmpty(aSegmentNodes) ? "" : "<xbrli:segment>" + aSegmentNodes + "</xbrli:segment>";
            string Period = FPeriodType == TXbrlPeriodType.ptInstant
                ? "<xbrli:instant>" + IsoDate(FEndDate) + "</xbrli:instant>"
                : "<xbrli:startDate>" + IsoDate(FStartDate) + "</xbrli:startDate><xbrli:endDate>" + IsoDate(FEndDate) + "</xbrli:endDate>";
            return "<xbrli:context id=\"" + SecurityElement.Escape(FId) + "\"><xbrli:entity><xbrli:identifier scheme=\"" + SecurityElement.Escape(aScheme) + "\">"
                + SecurityElement.Escape(aIdentifier) + "</xbrli:identifier>" + Segment + "</xbrli:entity><xbrli:period>" + Period + "</xbrli:period></xbrli:context>";
        }

        internal static string IsoDate(TDateTime aDate)
        {
            return ((System.DateTime)aDate).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The contexts of an instance, one for each year and kind its values are reported for, in the order first used.
    /// </summary>
    [TUnitName("XbrlContextUnit")]
    public class TXbrlContextList
    {
        internal readonly List<TXbrlContext> FList = new List<TXbrlContext>();
        internal readonly TDateTime[][] FPeriodDates;

        /// <summary>aPeriodDates: for each TXbrlPeriod its first and last day.</summary>
        public TXbrlContextList(TDateTime[][] aPeriodDates)
        {
            FPeriodDates = aPeriodDates;
        }

        /// <summary>
        /// The context of the year and kind (made the first time it is asked for); nil when the instance has no dates for the
        /// year.
        /// </summary>
        public TXbrlContext Add(TXbrlPeriod aPeriod, TXbrlPeriodType aPeriodType)
        {
            string Id = (aPeriodType == TXbrlPeriodType.ptInstant ? "balans" : "period") + ((int)aPeriod).ToString();
            TXbrlContext Result = FList.Find(C => C.Id == Id);
            if (Result == null)
            {
                TDateTime[] Dates = FPeriodDates[(int)aPeriod];
                if (Dates[1] == 0)
                    return null;
                Result = new TXbrlContext(Id, aPeriodType, Dates[0], Dates[1]);
                FList.Add(Result);
            }
            return Result;
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public TXbrlContext get_Items(int Index)
        {
            return FList[Index];
        }
    }
}

namespace XbrlContextUnit.Units
{
    [TUnitName("XbrlContextUnit")]
    public sealed class XbrlContextUnit
    {
    }
}
