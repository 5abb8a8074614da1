using System;
using System.Globalization;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using iXbrlDataUnit;
using XbrlInstanceUnit;
using XbrlInstanceValueUnit;
using XbrlPackageTypes;
using XbrlTupleValueDefinitionUnit;
using XbrlValueBaseUnit;

namespace XbrlValueDefinitionUnit
{
    /// <summary>
    /// What a definition adds to its value: the year it is reported for (attribute "period", xpLocal0 when not saved) and
    /// whether the facts of its element in one context are one text continued (attribute "join-duplicates"); and, while a
    /// document is compiled, how the value is shown (decimals, number format). It makes the instance's facts.
    /// </summary>
    public partial class TXbrlValueDefinition
    {
        internal TXbrlPeriod FPeriod;
        internal bool FJoinDuplicates;
        internal TXbrlDecimals FDecimals;
        internal TXBRLNumFormat FXBRLNumFormat;

        internal void LoadDefinition(IXMLNode aNode)
        {
            FPeriod = (TXbrlPeriod)SysUtils.StrToIntDef(Convert.ToString(aNode.GetAttribute("period")), 0);
            FJoinDuplicates = Convert.ToString(aNode.GetAttribute("join-duplicates")) == "true";
        }

        public override void Save(IXMLNode aNode)
        {
            base.Save(aNode);
            if (FPeriod != TXbrlPeriod.xpLocal0)
                aNode.SetAttribute("period", SysUtils.IntToStr((int)FPeriod));
            if (FJoinDuplicates)
                aNode.SetAttribute("join-duplicates", "true");
        }

        public override void Assign(TXbrlValueBase Source)
        {
            base.Assign(Source);
            TXbrlValueDefinition Definition = Source as TXbrlValueDefinition;
            if (Definition != null)
            {
                FPeriod = Definition.FPeriod;
                FJoinDuplicates = Definition.FJoinDuplicates;
                FDecimals = Definition.FDecimals;
                FXBRLNumFormat = Definition.FXBRLNumFormat;
            }
        }

        public TXbrlPeriod Period
        {
            get { return FPeriod; }
            set { FPeriod = value; }
        }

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

        public TXBRLNumFormat XBRLNumFormat
        {
            get { return FXBRLNumFormat; }
            set { FXBRLNumFormat = value; }
        }

        /// <summary>A fact of the definition's element in the instance (its element looked up in the instance's taxonomy).</summary>
        internal TXbrlInstanceValue CreateInstance(TXbrlInstance aInstance, TXbrlValueType aValueType, string aValue)
        {
            ResolveExportElementSetting(aInstance[TaxonomyUniqueId]);
            TXbrlInstanceValue Result = new TXbrlInstanceValue(TaxonomyUniqueId, ExportElementSetting);
            Result.Assign(this);
            Result.Period = FPeriod;
            Result.JoinDuplicates = FJoinDuplicates;
            Result.ValueType = aValueType;
            Result.Value = aValue;
            return Result;
        }

        /// <summary>A number, shown with the definition's decimals and number format; in aTupleDef's tuple when one is given.</summary>
        public TXbrlInstanceValue CreateFloatInstance(double aValue, TXbrlInstance aInstance, TXbrlTupleValueDefinition aTupleDef)
        {
            TXbrlInstanceValue Result = CreateInstance(aInstance, TXbrlValueType.xvtNumeric, aValue.ToString("R", CultureInfo.InvariantCulture));
            Result.Decimals = FDecimals;
            Result.XBRLNumFormat = FXBRLNumFormat;
            if (aTupleDef != null)
                Result.TupleId = aTupleDef.TupleId;
            return Result;
        }

        public TXbrlInstanceValue CreateStringInstance(string aValue, TXbrlInstance aInstance)
        {
            return CreateInstance(aInstance, TXbrlValueType.xvtString, aValue);
        }

        public TXbrlInstanceValue CreateBooleanInstance(bool aValue, TXbrlInstance aInstance)
        {
            return CreateInstance(aInstance, TXbrlValueType.xvtBool, aValue ? "true" : "false");
        }

        public TXbrlInstanceValue CreateDateInstance(TDateTime aValue, TXbrlInstance aInstance)
        {
            return CreateInstance(aInstance, TXbrlValueType.xvtDate, ((DateTime)aValue).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }
    }

    public partial class TXbrlValueDefinitionList
    {
        public new TXbrlValueDefinition get_Items(int Index)
        {
            return (TXbrlValueDefinition)base.get_Items(Index);
        }

        /// <summary>The definition made for the taxonomy; nil when the list has none.</summary>
        public TXbrlValueDefinition FindByTaxonomy(int aTaxonomyUniqueId)
        {
            for (int I = 0; I < Count; I++)
                if (get_Items(I).TaxonomyUniqueId == aTaxonomyUniqueId)
                    return get_Items(I);
            return null;
        }

        /// <summary>The definition of the first of the taxonomies (in their order) the list has one for.</summary>
        public TXbrlValueDefinition FindByTaxonomy(int[] aTaxonomyUniqueIds)
        {
            foreach (int Id in aTaxonomyUniqueIds ?? new int[0])
            {
                TXbrlValueDefinition Result = FindByTaxonomy(Id);
                if (Result != null)
                    return Result;
            }
            return null;
        }
    }
}
