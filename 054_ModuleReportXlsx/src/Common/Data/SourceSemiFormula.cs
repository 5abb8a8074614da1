/*
 * Supplies the rows of an Excel report: fee formulas grouped under their semi-unit-price records.
 * GetDataSource first stores the "IsRepeatPrint" option in _option, then reads DataSource1,
 * filters the records and flattens their formulas. DataSource1 keeps only records whose ID is an
 * inventory detail code. It loads each record's formulas by ODR, passes them through
 * FeeFormulaOpreater with _option, tags the last one and links each back to its record. The print
 * hook in the constructor uses that tag to add a footer after each group.
 */
using DevExpress.Mvvm.Native;
using Module.ReportXlsx.Common.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;

namespace Module.ReportXlsx.Common.Data
{
    public class SourceSemiFormula : SourceSemiBase
    {

        /// <summary>
        /// Marks a formula's place in its group; FeeFormulaTag sets Last and the print hook reads
        /// it.
        /// </summary>
        public enum FTag
        {
            None,
            Last
        }

        /// <summary>
        /// Set by GetDataSource before DataSource1 is read, because DataSource1 passes it to
        /// FeeFormulaOpreater.feeOption.
        /// </summary>
        private SemiUnivalentFeeFormulaOption _option;

        public SourceSemiFormula(ReportAModel rb) : base(SourceItem.SourceSemiFormula, rb)
        {
            // Each constructed instance adds its own handler to PrintCore.DoWriteSource.
            PrintCore.DoWriteSource += (s, e) =>
            {
                var writePrevious = e.WritePrevious as FeeFormula;

                // If the object written just before was the last formula of its record, the table
                // footer is written for it first, which closes the previous group.
                if (writePrevious != null && (writePrevious.Tag is FTag && (FTag)writePrevious.Tag == FTag.Last))
                {
                    e.PrintCore.WritePartAppendEmpty(e.PrintCore.TableFooter, writePrevious);
                }

                // The current object always goes into the first part group of the detail body.
                e.PrintCore.WritePartAutoBreak(e.PrintCore.TableDetail.DetailBody.PartGroups.First().Value, e.WriteObj);

            };
        }

        /// <summary>
        /// Resolves a split field path to a value. For ["SemiUnivalent","FUnit"] it reads
        /// AppendCols["FUnit"] on the parent record if that key exists, otherwise the FUnit
        /// property of the parent. Any other path reads its last segment as a property of o. An
        /// unknown property gives null.
        /// </summary>
        public override object GetDetailFiledValue(object o, List<string> SplitEntity)
        {
            object return_value = null;
            var val = o as FeeFormula;

            if (SplitEntity.First() == "SemiUnivalent")
            {
                var SemiUnivalent = val.Parent as SemiUnivalent;
                if (SemiUnivalent != null)
                {
                    if (SemiUnivalent.AppendCols.ContainsKey(SplitEntity.Last()))
                    {
                        return_value = SemiUnivalent.AppendCols[SplitEntity.Last()] ?? null;
                    }
                    else
                    {
                        return_value = SemiUnivalent.GetType().GetProperty(SplitEntity.Last())?.GetValue(SemiUnivalent) ?? null;
                    }
                }
                else
                {
                    // The parent is not a SemiUnivalent, so the property is read from the formula
                    // itself.
                    return_value = o.GetType().GetProperty(SplitEntity.Last())?.GetValue(o) ?? null;
                }
            }
            else
            {
                return_value = o.GetType().GetProperty(SplitEntity.Last())?.GetValue(o) ?? null;
            }

            return return_value;
        }

        public override IEnumerable<object> GetDataSource()
        {
            var bag = this.ReportBody.PropBag<PropertyBag>();
            bag.TryPVFormat("IsRepeatPrint", out _option);
            // Each format becomes one filter string built from its checked, non-option items.
            var arr = bag.PVFormats().Select(m =>
              {
                  var model = m.GetOptionModel as SemiUnivalentFeeFormulaOption;
                  return m.ConvertToFilter(model, mm => { return mm.IsOption == false && mm.IsChecked == true; });
              });
            // For example, the filters "a" and "b" join to "a||b".
            var filter_promice = string.Join("||", arr.ToArray());

            // Records with null FeeFormulas are skipped before their formulas are flattened into
            // one sequence.
            return DataSource1.UseFilterJoin(filter_promice).ToList().Where(m => m.FeeFormulas != null).SelectMany(m => m.FeeFormulas);
        }


        protected IEnumerable<SemiUnivalent> DataSource1
        {
            get
            {
                var inv_details_codes = dbCache.Items<ZALRIZA.AppBase.Model.WandH.InvFoundItem>().Select(f => f.DetailCode).ToArray();
                var arr = Mapper.Map<List<SemiUnivalent>>(dbCache.Items<ZALRIZA.AppBase.Model.SemiUnivalent>(m => inv_details_codes.Contains(m.ID)));
                foreach (var item in arr)
                {
                    Append_FUnit(item);
                    //获取FeeFormula
                    List<ZALRIZA.AppBase.Common.Calculate.FeeFormula> feeformulas = dbCache.ItemRange(typeof(ZALRIZA.AppBase.Common.Calculate.FeeFormula).FullName, item.ID).Cast<ZALRIZA.AppBase.Common.Calculate.FeeFormula>().OrderBy(m => m.ODR).ToList();

                    // The formulas are mapped first, then reshaped by feeOption according to
                    // _option.
                    ICollection<FeeFormula> formulas = FeeFormulaOpreater.feeOption(Mapper.Map<List<FeeFormula>>(feeformulas), _option);
                    //处理最后一行
                    FeeFormulaTag(formulas);

                    item.FeeFormulas = formulas;
                    // updateFormula runs only after the whole list is attached, because each call
                    // is given the full list.
                    formulas.ForEach(m =>
                    {
                        FeeFormulaOpreater.updateFormula(formulas, m);
                        //加入父类
                        m.Parent = item;
                    });
                }
                return arr;
            }
        }


        /// <summary>
        /// Builds the field tree: the record fields hang under the formula root, and the two custom
        /// fields hang under the record root.
        /// </summary>
        public override IEnumerable<FieldEnity> FieldEnitys
        {
            get
            {
                List<FieldEnity> inv_d =
                    new List<FieldEnity>(
                        FieldEnityExtensions.CreateModelFieldTree(
                            typeof(SemiUnivalent),
                            "中间单价",
                            true,
                            new string[] { $"{nameof(SemiUnivalent)}" })
                        );
                List<FieldEnity> inv_s = new List<FieldEnity>(FieldEnityExtensions.CreateModelFieldTree(typeof(FeeFormula), "中间单价分析", false, new string[] { $"Parent" }));

                List<FieldEnity> inv_custom = new List<FieldEnity> {
                    ReportSourceManater.new_customize_fieldName("SemiUnivalent.FUnit","定额单位"),
                    ReportSourceManater.new_customize_fieldName("SemiUnivalent.ShiGongFangFa","施工方法"),
                }.Select(m => m).ToList();
                inv_custom.ForEach(m => m.PID = inv_d.First().ID);
                inv_d.First().PID = inv_s.First().ID;
                inv_d.AddRange(inv_s.Concat(inv_custom));
                return inv_d;
            }
        }


        /// <summary>
        /// Leaves an empty sequence untouched. Otherwise only the final formula is tagged Last.
        /// </summary>
        void FeeFormulaTag(IEnumerable<FeeFormula> feeFormulas)
        {
            if (feeFormulas.Count() > 0)
            {
                feeFormulas.Last().Tag = FTag.Last;
            }
        }


    }
}
