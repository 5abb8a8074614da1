/*
 * Support code for report data. ContainsExpression prefixes an expression with a quoted,
 * comma-separated list of field names. FeeFormulaOpreater applies print options to fee formula
 * rows, changing the row objects in place and filtering the list; it also rewrites a formula's
 * operand names into row codes and tags those rows' FeeKey. SourceRcjDayWork and SourceRcjManual
 * map cached model records into report rows with 1-based ODR numbers; the first groups them by
 * GljType and can narrow them to one group through a property-bag setting.
 */
using AutoMapper;
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.PropertyGrid;
using DevExpress.Xpf.Spreadsheet;
using Module.ReportXlsx.Common.Control;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Unity;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;
using AlriVik.Common.Attribute;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Common;
using DevExpress.Mvvm.Native;
using FeeFormula = ZALRIZA.AppBase.Model.Report.FeeFormula;

namespace Module.ReportXlsx.Common.Data
{
    public static class ContainsExpression
    {

        public static string Expression(string Express, params string[] Fields) => Expression(Express, (IEnumerable<string>)Fields);

        public static string Expression(string Express, IEnumerable<string> Fields)
        {
            // With no fields, Express comes back unchanged, except that a null or empty Express
            // gives "". With fields a and b and Express X, the result is the text " ['a','b']"X,
            // quote marks included.
            if (string.IsNullOrEmpty(Express))
            {
                if (Fields == null || Fields.Count() == 0)
                {
                    return "";
                }
            }
            if (Fields != null && Fields.Count() != 0)
            {
                return string.Format("\" [{0}]\"", string.Join(",", Fields?.Select(m => "'" + m + "'"))) + Express;
            }
            else
            {
                return Express;
            }
        }

    }

    public static class FeeFormulaOpreater
    {

        /// <summary>
        /// A null option returns the rows untouched; otherwise its flags feed the private overload
        /// below.
        /// </summary>
        public static ICollection<FeeFormula> feeOption(ICollection<FeeFormula> feeFormulas, SemiUnivalentFeeFormulaOption _option)
        {
            if (_option == null)
            {
                return feeFormulas;
            }
            return feeOption(feeFormulas, _option.IsNotPrintJc, _option.IsNotPrintRcj, _option.IsNotPrintFeeRadio, _option.IsChangePriceAmount, false);
        }

        public static ICollection<FeeFormula> feeOption(ICollection<FeeFormula> feeFormulas, InvFeeFormulaOption _option)
        {
            if (_option == null)
            {
                return feeFormulas;
            }
            return feeOption(feeFormulas, _option.IsNotPrintJc, _option.IsNotPrintRcj, _option.IsNotPrintFeeRadio, _option.IsChangePriceAmount, _option.IsPrintPriceRow && _option.IsPriceRowToLast);
        }

        private static ICollection<FeeFormula> feeOption(ICollection<FeeFormula> feeFormulas,
                                                         bool IsNotPrintJc,
                                                         bool IsNotPrintRcj,
                                                         bool IsNotPrintFeeRadio,
                                                         bool IsChangePriceAmount,
                                                         bool PrintPrice = false)
        {
            // Rows are modified in place, so the caller's FeeFormula objects change even when a
            // filtered list is returned. Only IsFeeFormula rows are touched. Zeroing runs before
            // the swap, so with both flags set, SubAmount takes the old Price and Price becomes 0.
            feeFormulas.ForEach(m =>
            {
                if (m.IsFeeFormula)
                {
                    m.SubAmount = IsNotPrintFeeRadio ? 0 : m.SubAmount;
                    if (IsChangePriceAmount)
                    {
                        var t = m.SubAmount;
                        m.SubAmount = m.Price;
                        m.Price = t;
                    }
                }
            });

            // Filtering builds a new list; with IsNotPrintRcj set, only IsFeeFormula rows remain.
            feeFormulas = IsNotPrintRcj ? feeFormulas.Where(m => m.IsFeeFormula).ToList() : feeFormulas;

            if (IsNotPrintJc)
            {
                // Taken together, the conditions match only FreeBase == -1. The children of the
                // first such row (rows whose PID equals its ID) are removed, while that row itself
                // stays.
                var jc_fee = feeFormulas.FirstOrDefault(m => m.FreeBase < 9999 && m.FreeBase != 0 && m.FreeBase == -1);
                if (jc_fee != null)
                {
                    feeFormulas = IsNotPrintJc ? feeFormulas.Where(m => m.PID != jc_fee.ID).ToList() : feeFormulas;
                }
            }
            return feeFormulas;
        }

        public static void updateFormula(IEnumerable<FeeFormula> fs, FeeFormula ff)
        {
            if (string.IsNullOrEmpty(ff.Formula)) return;
            // Names with no matching row become the marker "无", which the regexes below strip
            // together with its preceding operator (its following one, for the first name).
            var enumerable = (ff.Formula?.SplitOperation()).Select(m =>
                {
                    // Each operand name is replaced by the Code of the first row with that Name.
                    var ffCode = fs.FirstOrDefault(mm => mm.Name == m)?.Code;
                    if (!string.IsNullOrEmpty(ffCode))
                        return ffCode;
                    return "无";
                })
                .Where(m => !string.IsNullOrEmpty(m));
            // The lazy sequence is enumerated here and again at the Format call. Each resulting
            // code that matches a row's Code is written to that row's FeeKey.
            enumerable.Select(m => new
                {
                    k = fs.FirstOrDefault(mm => mm.Code == m),
                    v = m
                }).Where(m => m.k != null).ForEach((m) =>
                {
                    m.k.FeeKey = m.v;
                });
            var formulaText = ff.Formula.FormulaToPlaceholder();
            // The codes are the Format arguments. With placeholder text such as {0}+{1}*{2} and
            // codes A, 无, C, the text A+无*C becomes A*C.
            ff.Formula = System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(string.Format(formulaText, enumerable.ToArray()),
                @"\W+无", ""), @"^无[+\-*/]?", "");
        }
    }

    public class SourceRcjDayWork : EReport
    {
        public SourceRcjDayWork(ReportAModel rb) : base(SourceItem.RcjDayWork, rb)
        { }
        public override IEnumerable<object> GetDataSource()
        {
            // Groups are keyed by GljType's string, so they sort as text; for example, "10" sorts
            // before "2".
            var a = Mapper.Map<List<RcjDayWork>>(dbCache.Items<ZALRIZA.AppBase.Model.WandH.RcjDayWork>()).GroupBy(m => m.GljType.ToString()).OrderBy(m => m.Key).ToList();
            for (int i = 0; i < a.Count(); i++)
            {
                var item = a[i];
                // _child holds the same objects as the group, so setting ODR here numbers each
                // group's rows 1..n in that group's own order.
                var _child = item.Select(m => m).ToList();
                _child.ForEach((m) =>
                {
                    var _odr = _child.IndexOf(m) + 1;
                    m.ODR = _odr;
                });
            }
            PropertyValueFormat.ValueInfo pv;
            int GljType;
            // When the bag has a checked GljType format, only the group whose key equals that
            // number is kept. Otherwise all groups are returned as IGrouping objects.
            if (ReportBody.PropBag<PropertyBag>().TryPVFormat<RcjDayWorkOption, int>("GljType", out pv, out GljType))
            {
                if (pv.IsChecked)
                {
                    a = a.Where(m => m.Key.ToString() == GljType.ToString()).ToList();
                }
            }
            return a;
        }

        /// <summary>
        /// This is built anew from RcjDayWork's properties on each access.
        /// </summary>
        public override IEnumerable<FieldEnity> FieldEnitys =>
                    ReportSourceManater.creat_by_modelProperties(typeof(RcjDayWork), Name);
    }

    public class SourceRcjManual : EReport
    {
        public SourceRcjManual(ReportAModel rb) : base(SourceItem.RcjManual, rb) { }
        public override IEnumerable<object> GetDataSource()
        {
            var a = Mapper.Map<List<RcjManual>>(dbCache.Items<ZALRIZA.AppBase.Model.WandH.RcjManual>());
            // ODR is the row's 1-based position in the list after mapping.
            a.ForEach((m) =>
            {
                var _odr = a.IndexOf(m) + 1;
                m.ODR = _odr;
            });
            return a;
        }

        public override IEnumerable<FieldEnity> FieldEnitys =>
                 ReportSourceManater.creat_by_modelProperties(typeof(RcjManual), Name);
    }
}
