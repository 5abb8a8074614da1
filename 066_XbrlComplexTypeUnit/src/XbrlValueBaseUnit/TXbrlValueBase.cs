using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using XbrlExportElementSettingUnit;
using XbrlExportSettingsUnit;

namespace XbrlValueBaseUnit
{
    /// <summary>
    /// An XBRL value bound to an element of a taxonomy: the taxonomy's unique id, the element's
    /// export setting (referred to by name in the file, resolved against the taxonomy's export
    /// settings) and, for a tuple, the tuple id. Saved as attributes of its node.
    /// </summary>
    [TUnitName("XbrlValueBaseUnit")]
    public class TXbrlValueBase : IDisposable
    {
        public enum TCopyMode : byte
        {
            evDeepCopy,
            evShallowCopy
        }

        internal int FTaxonomyUniqueId;
        internal string FTupleId;
        internal string FElementRef;
        internal TXbrlExportElementSetting FExportElementSetting;
        protected internal bool Disposed_;

        public TXbrlValueBase(int aTaxonomyUniqueId, TXbrlExportElementSetting aElementSetting)
        {
            FTaxonomyUniqueId = aTaxonomyUniqueId;
            FTupleId = "";
            FElementRef = "";
            SetExportElementSetting(aElementSetting);
        }

        public TXbrlValueBase([In] IXMLNode aNode, [In] TCopyMode aMode)
        {
            FTaxonomyUniqueId = SysUtils.StrToIntDef(Convert.ToString(aNode.GetAttribute("taxonomy")), -1);
            FTupleId = Convert.ToString(aNode.GetAttribute("tuple-id"));
            FElementRef = Convert.ToString(aNode.GetAttribute("element"));
        }

        /// <summary>The element of the value (its reference name is what is saved); nil: no element.</summary>
        protected internal virtual void SetExportElementSetting([In] TXbrlExportElementSetting Value)
        {
            FExportElementSetting = Value;
            FElementRef = Value != null ? Value.RefName : "";
        }

        public virtual void Save([In] IXMLNode aNode)
        {
            aNode.SetAttribute("taxonomy", SysUtils.IntToStr(FTaxonomyUniqueId));
            if (!string.IsNullOrEmpty(FTupleId))
                aNode.SetAttribute("tuple-id", FTupleId);
            if (!string.IsNullOrEmpty(FElementRef))
                aNode.SetAttribute("element", FElementRef);
        }

        public virtual void Assign(TXbrlValueBase Source)
        {
            FTaxonomyUniqueId = Source.FTaxonomyUniqueId;
            FTupleId = Source.FTupleId;
            SetExportElementSetting(Source.FExportElementSetting);
            FElementRef = Source.FElementRef;
        }

        /// <summary>
        /// Takes over the value of a definition made for another taxonomy; the taxonomy and the
        /// element stay this definition's own.
        /// </summary>
        public virtual void CopyFromOtherTaxonomy(TXbrlValueBase Source)
        {
            FTupleId = Source.FTupleId;
        }

        public virtual string GetDifferenceAsText([In] TXbrlValueBase CompareObj)
        {
            string Result = "";
            if (FTaxonomyUniqueId != CompareObj.FTaxonomyUniqueId)
                Result = Result + SysUtils.Format("Taxonomy changed %d to %d. ", new object[] { FTaxonomyUniqueId, CompareObj.FTaxonomyUniqueId });
            if (string.CompareOrdinal(FTupleId ?? "", CompareObj.FTupleId ?? "") != 0)
                Result = Result + SysUtils.Format("Tuple changed %s to %s. ", new object[] { FTupleId, CompareObj.FTupleId });
            return Result;
        }

        /// <summary>
        /// Looks the element up in the taxonomy's export settings by the name saved with the value (a name the taxonomy
        /// does not have stays the value's).
        /// </summary>
        public void ResolveExportElementSetting(TXbrlExportSettings ExportSettings)
        {
            TXbrlExportElementSetting Setting = ExportSettings != null ? ExportSettings.FindElementSetting(FElementRef) : null;
            if (Setting != null)
                SetExportElementSetting(Setting);
        }

        /// <summary>
        /// The unique id of the value's element; -1 when the value has no element (0 while its element, named, is not yet
        /// looked up in its taxonomy).
        /// </summary>
        public int ExportElementSettingUniqueId
        {
            get { return FElementRef == "" ? -1 : FExportElementSetting != null ? FExportElementSetting.UniqueId : 0; }
        }

        public int TaxonomyUniqueId
        {
            get { return FTaxonomyUniqueId; }
        }

        public string TupleId
        {
            get { return FTupleId; }
            set { FTupleId = value ?? ""; }
        }

        public TXbrlExportElementSetting ExportElementSetting
        {
            get { return FExportElementSetting; }
            set { SetExportElementSetting(value); }
        }

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
