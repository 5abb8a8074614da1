/*
 * Wraps one FeeFormula row as a node value in the calculation tree. ID, PID, Level and order
 * properties forward to the row, so tree edits change the row itself. Key, resource type and the
 * FQT checks are derived from the row, and the FQT checks also read RcjBasePrice from the owning
 * CalculateData's cache.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Model.WandH;
using Newtonsoft.Json;
using AlriVik.Infrastucture;
using AlriVik.Infrastucture.Utility;

namespace ZALRIZA.AppBase.Common.Calculate
{
    [DebuggerDisplay("{FItem}")]
    public class FeeItemCore : Model.IIdPid , Model.IODR
    {
        #region 计算核心
        /// <summary>
        /// Excluded from JSON serialization, so only the row data is written out.
        /// </summary>
        [JsonIgnore]
        public CalculateData  CalculateData { get; }
        public FeeItemCore(CalculateData calculateData,FeeFormula item) {
            CalculateData = calculateData;
            FItem = item;
            // FormulaRes snapshots the formula at construction and does not follow later changes
            // to FItem.Formula.
            FormulaRes = item.Formula;
            // Key is FreeBase's digits followed by RcjCode, so FreeBase 2 with code "X01" gives
            // "2X01". It is fixed at construction.
            Key = $"{FItem.FreeBase.ToString()}{FItem.RcjCode}";
        }
        public string PID { get => FItem.PID; set => FItem.PID = value; }
        public int ODRInChilds { get => FItem.ODRInChilds; set => FItem.ODRInChilds = value; }
        public string ID { get =>FItem.ID; set =>FItem.ID = value; }
        public int Level { get => FItem.Level; set=>FItem.Level = value; }
        public int ODR { get =>FItem.ODR; set=>FItem.ODR = value; }

        public string Key { get; private set; }
        public string RcjCode => FItem.RcjCode;
        public string Unit => FItem.Unit;
        public FeeFormula FItem { get; set; }
        public bool isCal { get; set; }
        public bool NotCalFormula
        {
            get
            {
                // True only when SplitOperation yields exactly one part. A null formula gives
                // false.
                if (Formula?.SplitOperation().Count() == 1)
                    return true;
                return false;
            }
        }
        public decimal SubPrice => FItem.SubPrice;
        public string Formula => FItem.Formula;
        public bool IsFeeFormula => FItem.IsFeeFormula;
        public string Print => FItem.Print;      
        public bool IsFeeGljGroup => FItem.IsFeeGljGroup;
        /// <summary>
        /// True when FreeBase, cast to int, is a defined GljType value.
        /// </summary>
        public bool IsGljType => Enum.IsDefined(typeof(GljType), (int)FItem.FreeBase);
        public GljType GljType { get {
                if (!IsGljType)
                    return GljType.一;
                return (GljType)FItem.FreeBase;
            } }
        public string FormulaRes { get; set; }
        public bool IsFqt { get
            {
                if (FItem.DataType == MMMSA.FQT)
                {
                    var rcj = CalculateData.DbCache.Item<RcjBasePrice>(FItem.RcjCode);
                    // A missing cache entry yields null, which is not "0", so an uncached FQT row
                    // counts as IsFqt and not as IsFqt0.
                    return rcj?.JiShu != "0";
                }
                return false;
            }
        }
        public bool IsFqt0
        {
            get
            {
                if (FItem.DataType == MMMSA.FQT)
                {
                    var rcj = CalculateData.DbCache.Item<RcjBasePrice>(FItem.RcjCode);
                    return rcj?.JiShu == "0";
                }
                return false;
            }
        }
        public bool IsJc => FItem.FreeBase != (long)GljType.价差;
        /// <summary>
        /// An FQT row counts as compound when its formula contains '+'.
        /// </summary>
        public bool IsOpreateFqt => IsFqt? FItem.Formula?.Contains("+")??false : false;
        /// <summary>
        /// Compound formulas split on '+', with unparsable parts becoming 0: "1+3" gives [1,3] and
        /// "a+2" gives [0,2]. Other formulas give their whole integer value, e.g. [5], or [0] when
        /// unparsable.
        /// </summary>
        public IEnumerable<int> FqtOpreateChars => IsOpreateFqt ? FItem.Formula.Split('+').Select(m => { int.TryParse(m, out int b); return b; }) : int.TryParse(FItem.Formula, out int n) ? new[] { n } : new[] { 0 };

        #endregion

        /// <summary>
        /// Returns a clone of the wrapped FeeFormula, not a new FeeItemCore.
        /// </summary>
        public FeeFormula Clone()
        {
            return FItem.Clone();
        }
    }
}
