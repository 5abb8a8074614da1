using System;
using System.Globalization;
using Borland.Delphi;
using iXbrlDataUnit;
using XbrlExportElementSettingUnit;
using XbrlPackageTypes;
using XbrlValueBaseUnit;

namespace XbrlInstanceValueUnit
{
    /// <summary>
    /// A value of an XBRL instance (a fact), made from a definition: the element, the year it is reported for, its value as
    /// the instance writes it (numbers with a point, dates yyyy-mm-dd, yes/no true/false) and how the document shows it
    /// (number or date format, decimals, scale). Its context and unit are set when its context is made.
    /// </summary>
    [TUnitName("XbrlInstanceValueUnit")]
    public class TXbrlInstanceValue : TXbrlValueBase
    {
        internal string FValue = "";
        internal TXbrlValueType FValueType = TXbrlValueType.xvtString;
        internal TXbrlPeriod FPeriod;
        internal bool FJoinDuplicates;
        internal TXbrlDecimals FDecimals;
        internal int FScale;
        internal TXBRLNumFormat FXBRLNumFormat;
        internal TXBRLDateFormat FXBRLDateFormat;
        internal string FContextRef = "";
        internal string FUnitRef = "";
        internal string FTupleRef = "";

        public TXbrlInstanceValue(int aTaxonomyUniqueId, TXbrlExportElementSetting aElementSetting) : base(aTaxonomyUniqueId, aElementSetting)
        {
        }

        public string Value
        {
            get { return FValue; }
            set { FValue = value ?? ""; }
        }

        public TXbrlValueType ValueType
        {
            get { return FValueType; }
            set { FValueType = value; }
        }

        public TXbrlPeriod Period
        {
            get { return FPeriod; }
            set { FPeriod = value; }
        }

        /// <summary>Whether the values of the element's facts in one context are one text continued (joined when exported).</summary>
        public bool JoinDuplicates
        {
            get { return FJoinDuplicates; }
            set { FJoinDuplicates = value; }
        }

        public TXbrlDecimals Decimals
        {
            get { return FDecimals; }
            set { FDecimals = value; }
        }

        /// <summary>The power of ten the document shows the number in (3: thousands).</summary>
        public int Scale
        {
            get { return FScale; }
            set { FScale = value; }
        }

        public TXBRLNumFormat XBRLNumFormat
        {
            get { return FXBRLNumFormat; }
            set { FXBRLNumFormat = value; }
        }

        public TXBRLDateFormat XBRLDateFormat
        {
            get { return FXBRLDateFormat; }
            set { FXBRLDateFormat = value; }
        }

        /// <summary>The id of the value's context; empty until a context is made (or when none can be).</summary>
        public string ContextRef
        {
            get { return FContextRef; }
        }

        public string UnitRef
        {
            get { return FUnitRef; }
        }

        /// <summary>The instance id of the tuple the value is reported in; empty outside tuples.</summary>
        public string TupleRef
        {
            get { return FTupleRef; }
            set { FTupleRef = value ?? ""; }
        }

        public bool IsNumeric
        {
            get { return FValueType == TXbrlValueType.xvtNumeric; }
        }

        public double AsFloat
        {
            get { return double.Parse(FValue, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Finds (or makes) the value's context in the list: the year of the value, for its period or the period's last day as
        /// the element is reported; a numeric value gets its element's unit too. Without the element in the instance's
        /// taxonomies, or without dates for the year, the value gets no context.
        /// </summary>
        public void CreateContext(XbrlInstanceUnit.TXbrlInstance aInstance, XbrlContextUnit.TXbrlContextList aContextList)
        {
            if (ExportElementSetting == null)
                ResolveExportElementSetting(aInstance[TaxonomyUniqueId]);
            if (ExportElementSetting == null)
                return;
            XbrlContextUnit.TXbrlContext Context = aContextList.Add(FPeriod, ExportElementSetting.PeriodType);
            if (Context == null)
                return;
            FContextRef = Context.Id;
            if (IsNumeric)
                FUnitRef = aInstance.Units.Add(string.IsNullOrEmpty(ExportElementSetting.UnitName) ? "xbrli:pure" : ExportElementSetting.UnitName);
            aInstance.SetTupleRef(this);
        }

        public override void Assign(TXbrlValueBase Source)
        {
            base.Assign(Source);
            TXbrlInstanceValue Value = Source as TXbrlInstanceValue;
            if (Value != null)
            {
                FValue = Value.FValue;
                FValueType = Value.FValueType;
                FPeriod = Value.FPeriod;
                FJoinDuplicates = Value.FJoinDuplicates;
                FDecimals = Value.FDecimals;
                FScale = Value.FScale;
                FXBRLNumFormat = Value.FXBRLNumFormat;
                FXBRLDateFormat = Value.FXBRLDateFormat;
            }
        }
    }
}
