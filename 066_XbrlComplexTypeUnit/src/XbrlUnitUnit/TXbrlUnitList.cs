using System.Collections.Generic;
using System.Security;

namespace XbrlUnitUnit
{
    /// <summary>
    /// The units an instance's numeric values are measured in, each once; a unit's id is its measure without the prefix
    /// ("iso4217:SEK" is "SEK").
    /// </summary>
    public partial class TXbrlUnitList
    {
        internal readonly List<TXbrlUnit> FList = new List<TXbrlUnit>();

        /// <summary>The unit of this measure (made the first time it is asked for); its id.</summary>
        public string Add(string aMeasure)
        {
            TXbrlUnit Unit = FList.Find(U => U.Measure == aMeasure);
            if (Unit == null)
            {
                Unit = new TXbrlUnit(aMeasure.Substring(aMeasure.IndexOf(':') + 1), aMeasure);
                FList.Add(Unit);
            }
            return Unit.Id;
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public TXbrlUnit get_Items(int Index)
        {
            return FList[Index];
        }
    }

    public partial class TXbrlUnit
    {
        internal readonly string FId;
        internal readonly string FMeasure;

        public TXbrlUnit(string aId, string aMeasure)
        {
            FId = aId;
            FMeasure = aMeasure;
        }

        public string Id
        {
            get { return FId; }
        }

        public string Measure
        {
            get { return FMeasure; }
        }

        /// <summary>The unit as the instance's resources declare it.</summary>
        public string GetAsXml()
        {
            return "<xbrli:unit id=\"" + SecurityElement.Escape(FId) + "\"><xbrli:measure>" + SecurityElement.Escape(FMeasure) + "</xbrli:measure></xbrli:unit>";
        }
    }
}
