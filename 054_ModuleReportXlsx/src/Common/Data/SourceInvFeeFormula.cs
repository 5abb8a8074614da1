/*
 * Builds a report whose rows are the fee-formula lines of each bill item (InvDetail), with
 * optional material rows, and drives how those rows are laid out in Excel. DataSource1 loads bill
 * items from the cache, rebuilds their tree and attaches ordered FeeFormula lists and RcjAmounts;
 * GetDataSource filters the items and flattens them to fee formulas. The handlers set in the
 * constructor run while printing: DoWriteSource writes each formula and flushes material rows at
 * item boundaries, OnFillCellValue fills material cells, DoWriteEmpty fills trailing blank rows
 * and OnPrintEnd merges cells. _feeOption is loaded in GetDataSource and read unguarded by the
 * handlers, so it has to be loaded first.
 */
using AutoMapper;
using DevExpress.Mvvm.Native;
using Module.ReportXlsx.Common.Data.Pages;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;
using AlriVik.Infrastucture;
using WandHInvDetail = ZALRIZA.AppBase.Model.WandH.InvDetail;
using CalcFeeFormula = ZALRIZA.AppBase.Common.Calculate.FeeFormula;

namespace Module.ReportXlsx.Common.Data
{
    /// <summary>
    /// Report source whose records are FeeFormula objects; each one's Parent points to its
    /// InvDetail, and grouping, material output and price rows all rely on that link.
    /// </summary>
    public class SourceInvFeeFormula : SourceInvBase
    {
        /// <summary>
        /// Print options read from the property bag in GetDataSource; until then it is null, which
        /// DataSource1 treats as IsRepeatPrint being true.
        /// </summary>
        InvFeeFormulaOption _feeOption;
        public SourceInvFeeFormula(ReportAModel rb) : base(SourceItem.InvFeeFormula, rb)
        {
            // Runs once per record; previous and next let the handler find bill-item boundaries by
            // comparing Parent references.
            this.PrintCore.DoWriteSource += (s, e) =>
            {
                FeeFormula previous = e.WritePrevious as FeeFormula;
                FeeFormula current = e.WriteObj as FeeFormula;
                FeeFormula next = e.WriteNext as FeeFormula;

                // When the previous record belongs to another bill item, that item's material rows
                // and a table footer are written before the current row, so each item's block
                // closes before the next one opens.
                if (previous != null
                    && previous.Parent != current.Parent)
                {
                    write_material(e, previous);
                    e.PrintCore.WritePartAppendEmpty(e.PrintCore.TableFooter, previous);
                }

                e.PrintCore.WritePartAutoBreak(
                    e.PrintCore.TableDetail.DetailBody.PartGroups.First().Value,
                    e.WriteObj);

                // The last record has no successor to trigger the boundary check, so the final
                // item's materials are written here; no footer is appended for it at this point.
                if (next == null)
                {
                    write_material(e, current);
                }
            };

            // Only recorded cells that are not page-number cells are handled. Material rows are
            // anonymous objects built in write_material (k maps column to slot, v holds that row's
            // materials), hence the dynamic access and the FeeFormula exclusion.
            this.PrintCore.OnFillCellValue += (s, e) =>
            {
                PrintEventFieldArgs ERB;
                if (this.PrintCore.RecordWriteCells.TryGetValue(e.ERB.Address, out ERB) && e.IsPageNumber == false)
                {
                    if (ERB.CellTextOrigin.Contains("RcjAmount") && !(e.WriteObj is FeeFormula))
                    {
                        object value = null;
                        dynamic obj = e.WriteObj;
                        // k gives the cell's slot in the row; e.g. with three material slots, the
                        // column mapped to slot 1 reads the second material of v.
                        int index = ((Dictionary<int, int>)obj.k)[e.Column];

                        List<RcjAmount> obj1 = ((IEnumerable<RcjAmount>)obj.v).ToList();
                        // The last row can hold fewer materials than there are slots (7 over 3
                        // leaves 1), so unused slots keep the cell value null.
                        if (index <= obj1.Count - 1)
                        {
                            value = obj1[index];
                        }

                        // The property named by the last segment of the cell's first curly-bracket
                        // field is read from the material by reflection; an unknown name gives
                        // null.
                        ERB.CellValue = value?.GetType().GetProperty(ERB.CurlyBrackets.First().SplitEntity().Last())?.GetValue(value) ?? null;
                    }
                }
            };

            this.PrintCore.OnPrintEnd += (s, e) =>
            {
                // With IsMergedSumCell, each sum-row cell from the body or prepare part whose text
                // equals the formula name is widened into a merge starting at column 1.
                if (_feeOption.IsMergedSumCell)
                {
                    var mer =
                    e.PrintCore.RecordWriteCells.Values.Where(m =>
                    {
                        if (m.WriteObj is FeeFormula feeFormula)
                        {
                            if (feeFormula.Tag?.ToString() == "SumRow")
                            {
                                if (m.WritePart.PPart == PPart.Body || m.WritePart.PPart == PPart.Prepare)
                                {
                                    return m.CellText == feeFormula.Name;
                                }
                            }
                        }
                        return false;
                    });
                    foreach (PrintEventFieldArgs item in mer)
                    {
                        // If the cell right of the name is empty, the merge reaches it; otherwise
                        // it stops at the name cell. E.g. name in column 3 and column 4 empty
                        // merges columns 1 to 4; column 4 filled merges 1 to 3.
                        var row = e.PrintCore.ExcelSheetDest.Cells[item.Row, item.Column + 1, item.Row, item.Column + 1];
                        var mergeEndCell = string.IsNullOrEmpty(row.Text) ? row : e.PrintCore.ExcelSheetDest.Cells[item.Row, item.Column, item.Row, item.Column];

                        ExcelRange target = e.PrintCore.ExcelSheetDest.Cells[item.Row, 1, item.Row, mergeEndCell.End.Column];
                        item.ERB.IfMergedUndo();
                        target.Merge = true;
                        // The name is written into the merged range so it shows in the merge's
                        // first cell.
                        target.Value = (item.WriteObj as FeeFormula).Name;
                    }
                }

                // For multi-part details, plain-text cells of the group's last body (no formula,
                // not empty, not a magic field) are merged down across the destination rows
                // written from the same template row.
                if (e.PrintCore.TableDetail.IsMultiDetailPart)
                {
                    var target = e.PrintCore
                        .TableDetail
                        .GroupLastPart
                        .Body
                        .Range.Select(m => m.GetMergedRange())
                        .Where(m => string.IsNullOrEmpty(m.Formula)
                        && !string.IsNullOrEmpty(m.ExcelRangeText()) && !m.ExcelRangeText().IsMagic());

                    foreach (var item in target)
                    {
                        if (e.PrintCore.RecordWriteRows.ContainsKey(item.Start.Row))
                        {
                            // r lists every destination row written from this template row; index
                            // marks where the current run of consecutive rows starts.
                            List<PrintEventRowArgs> r = e.PrintCore.RecordWriteRows[item.Start.Row];
                            int index = 0;

                            for (int i = 0; i <= r.Count - 1; i++)
                            {
                                string xr = "";

                                if (i == r.Count - 1)
                                {
                                    xr = ExcelCellBase
                                        .GetAddress(r[index].WriteRowInDest, item.Start.Column, r[i].WriteRowInDest, item.End.Column);
                                }
                                else
                                {
                                    // A gap closes the run; e.g. rows 10, 11, 12, 20, 21 give
                                    // merges 10–12 and 20–21, the last run being closed at the
                                    // final element.
                                    if (r[i + 1].WriteRowInDest != r[i].WriteRowInDest + 1)
                                    {
                                        xr = ExcelCellBase.GetAddress(r[index].WriteRowInDest, item.Start.Column, r[i].WriteRowInDest, item.End.Column);
                                        index = i + 1;
                                    }
                                }

                                // Ranges already inside a merge are skipped so no overlapping
                                // merge is created.
                                if (!string.IsNullOrEmpty(xr) && !e.PrintCore.ExcelSheetDest.Cells[xr].GetMergedRange().Merge)
                                {
                                    e.PrintCore.ExcelSheetDest.Cells[xr].Merge = true;
                                }
                            }
                        }
                    }
                }
            };

            // Called for each blank row that fills out the page; each helper returns true when it
            // has written that row itself, and a plain empty FeeFormula is written only when none
            // did.
            this.PrintCore.DoWriteEmpty += (s, e) =>
             {
                 // When its condition holds, clears every sum row written by the prepare part and
                 // writes the last such sum row into this blank row, moving the sum down to the
                 // end.
                 Func<bool, bool> function = (flag) =>
                 {
                     if (flag == false)//不匹配
                     {
                         return false;
                     }
                     var target = e.PrintCore.RecordWriteRows.Values.SelectMany(m => m).Where(m =>
                     {
                         var feeFormula = m.WriteObj as FeeFormula;
                         if (feeFormula != null)
                         {
                             if (feeFormula.Tag?.ToString() == "SumRow")
                             {
                                 if (m.WritePart.PPart == PPart.Prepare)
                                 {
                                     return true;
                                 }
                             }
                         }
                         return false;
                     });

                     // target is a lazy query and is evaluated again by ForEach and by Last;
                     // clearing cell values does not change which rows it matches.
                     target.ForEach(m =>
                     {
                         m.WriteRowInDestRange.ForEach(mm =>
                          {
                              mm.Value = null;
                          });
                     });

                     e.PrintCore.WritePart(e.PrintCore.TableDetail.DetailBody.Empty, target.Last().WriteObj as FeeFormula);
                     return true;
                 };

                 // Places the price row, a FeeFormula built from the parent InvDetail's Price, in
                 // one of three ways chosen by the options; it is only active when IsPrintPriceRow
                 // is set.
                 Func<bool, bool> delegateSumToLast = (flag) =>
                 {
                     if (flag == false)//不匹配
                     {
                         return false;
                     }
                     var target = e.PrintCore.RecordWriteRows.Values.SelectMany(m => m).Where(m =>
                     {
                         var feeFormula = m.WriteObj as FeeFormula;
                         if (feeFormula != null)
                         {
                             if (feeFormula.Tag?.ToString() == "SumRow")
                             {
                                 if (m.WritePart.PPart == PPart.Prepare)
                                 {
                                     return true;
                                 }
                             }
                         }
                         return false;
                     });

                     if (_feeOption.IsPriceRowToLast)
                     {
                         // With IsPriceRowToLast, the price row goes only into the very last blank
                         // row.
                         if (e.RemainingRowCount == 1)
                         {
                             var to = target.Last().WriteObj as FeeFormula;
                             InvDetail inv = to.Parent as InvDetail;

                             e.PrintCore.WritePart(e.PrintCore.TableDetail.DetailBody.Empty, new FeeFormula() { Name = "单价", Unit = "元", SubPrice = inv.Price });
                             return true;
                         };
                         return false;
                     }

                     // With IsMoveSumRowToLast, the price row's values overwrite the magic-field
                     // cells of each prepare-part sum row in place, and false is returned so the
                     // blank row itself is still filled elsewhere.
                     if (_feeOption.IsMoveSumRowToLast)
                     {
                         target.ForEach(m =>
                         {
                             if (m.WritePart.MagicFiledRID.TryGetValue(m.WriteRowInTmp, out IEnumerable<PrintEventFieldArgs> pk))
                             {
                                 InvDetail inv = (target.Last().WriteObj as FeeFormula).Parent as InvDetail;
                                 FeeFormula priceRow = new FeeFormula() { Name = "单价", Unit = "元", SubPrice = inv.Price };

                                 foreach (PrintEventFieldArgs item in pk)
                                 {
                                     e.PrintCore.ExcelSheetDest.Cells[m.WriteRowInDest, item.ERB.Start.Column].Value =
                                         priceRow.GetType().GetProperty(item.CurlyBrackets.Last().SplitEntity().Last())?.GetValue(priceRow);
                                 }
                             }
                         });
                         return false;
                     }

                     {
                         InvDetail inv = (target.Last().WriteObj as FeeFormula).Parent as InvDetail;
                         // Otherwise the price row is written only when this blank row lands on
                         // the same destination row as the last prepare-part sum row.
                         if (target.Last().WriteRowInDest == e.WriteRowInDest)
                         {
                             e.PrintCore.WritePart(e.PrintCore.TableDetail.DetailBody.Empty, new FeeFormula() { Name = "单价", Unit = "元", SubPrice = inv.Price });
                             return true;
                         }
                         return false;
                     }
                 };
                 // The three calls cover the option sets that reserve trailing rows; e.g. sum and
                 // price both moved to the end reserve two rows, so the sum is written at
                 // RemainingRowCount 2 and the price at 1.
                 if (e.PrintCore.TableDetail.IsMultiDetailPart == false)
                 {
                     var flag = function.Invoke(_feeOption.IsMoveSumRowToLast && _feeOption.IsPrintPriceRow && _feeOption.IsPriceRowToLast && e.RemainingRowCount == 2);
                     var flag1 = function.Invoke(_feeOption.IsMoveSumRowToLast && _feeOption.IsPrintPriceRow && _feeOption.IsPriceRowToLast == false && e.RemainingRowCount == 1);
                     var flag3 = function.Invoke(_feeOption.IsMoveSumRowToLast && _feeOption.IsPrintPriceRow == false && e.RemainingRowCount == 1);

                     // The first three conditions exclude each other, but this call always runs as
                     // well, so a sum move and an in-place price overwrite can happen for the same
                     // row.
                     bool flag5 = delegateSumToLast.Invoke(_feeOption.IsPrintPriceRow);

                     if (new bool[] { flag, flag1, flag3, flag5 }.Any(m => m) == false)
                     {
                         e.PrintCore.WritePart(e.PrintCore.TableDetail.DetailBody.Empty, new FeeFormula());
                     }
                 }
                 else
                 {
                     // Multi-part details only get plain blank rows.
                     e.PrintCore.WritePart(e.PrintCore.TableDetail.DetailBody.Empty, new FeeFormula());
                 }
             };
        }

        /// <summary>
        /// Writes one bill item's material block, only for multi-part details: a header part, then
        /// rows of up to lc materials each. An item without materials still gets the header.
        /// </summary>
        void write_material(WriteSourceArgs e, FeeFormula data)
        {
            RcjAmount[] invRcjAmounts = (data.Parent as InvDetail).RcjAmounts.ToArray();
            if (e.PrintCore.TableDetail.IsMultiDetailPart)
            {
                e.PrintCore.WritePartAppendEmpty(
                    e.PrintCore.TableDetail.GroupLastPart.Header);

                if (invRcjAmounts.Length > 0)
                {
                    // Magic fields of the group's last part are grouped by cell text, and a
                    // column's position inside its group is its slot. E.g. one field in columns 2,
                    // 3, 4 and another in 5, 6, 7 map 2 and 5 to slot 0, giving lc = 3.
                    var materialColumns =
                        e.PrintCore.TableDetail.GroupLastPart.MagicFiledRID
                        .First().Value.ToList().GroupBy(m => m.CellText).ToList()
                        .SelectMany(f => f.ToList(), (f, f1) => new { col = f1.Column, v = f.ToList().IndexOf(f1) });

                    var lc = materialColumns.GroupBy(m => m.v).Count();

                    // The row count rounds up, so a remainder gets its own row; e.g. 7 materials
                    // over 3 columns gives 3 rows, the last holding one.
                    int like = (invRcjAmounts.Length + lc - 1) / lc;

                    for (int i = 0; i < like; i++)
                    {
                        // Row i takes materials i*lc up to i*lc+lc-1, and every row shares the
                        // same column map k.
                        var xy = invRcjAmounts.Skip(i * lc).Take(lc);

                        var materialRow = new
                        {
                            k = materialColumns.ToDictionary(m => m.col, m1 => m1.v),
                            v = xy
                        };
                        e.PrintCore.WritePartAppendEmpty(
                            e.PrintCore.TableDetail.GroupLastPart.Body, materialRow);
                    }
                }
            }
        }

        /// <summary>
        /// Fields starting with InvDetail are read from the formula's parent, with AppendCols
        /// entries taking precedence over properties. Other fields, or a parent that is not an
        /// InvDetail, read the last-segment property from the object itself; unknown names give
        /// null.
        /// </summary>
        public override object GetDetailFiledValue(object o, List<string> SplitEntity)
        {
            object value = null;
            FeeFormula fee = o as FeeFormula;
            if (SplitEntity.First() == "InvDetail")
            {
                InvDetail inv = fee.Parent as InvDetail;
                if (inv != null)
                {
                    if (inv.AppendCols.ContainsKey(SplitEntity.Last()))
                    {
                        value = inv.AppendCols[SplitEntity.Last()] ?? null;
                        return value;
                    }
                    else
                    {
                        value = inv.GetType().GetProperty(SplitEntity.Last())?.GetValue(fee.Parent) ?? null;
                        return value;
                    }
                }
            }

            value = o.GetType().GetProperty(SplitEntity.Last())?.GetValue(o) ?? null;
            return value;
        }

        /// <summary>
        /// Loads _feeOption before touching DataSource1, which reads it. Each format's checked
        /// non-option filters are OR-joined with "||" and applied to the bill items; items with
        /// null FeeFormulas are dropped and the rest flattened.
        /// </summary>
        public override IEnumerable<object> GetDataSource()
        {
            var propBag = ReportBody.PropBag<PropertyBag>();
            propBag.TryPVFormat("IsRepeatPrint", out _feeOption);
            var filters = propBag.PVFormats().Select(m =>
            {
                var opt = m.GetOptionModel as InvFeeFormulaOption;
                return m.ConvertToFilter(opt, mm =>
                {
                    return mm.IsOption == false && mm.IsChecked == true;
                });
            });

            string filter = string.Join("||", filters.ToArray());

            var inv = DataSource1.ToList().UseFilterJoin(filter).ToList();
            return inv.Where(m => m.FeeFormulas != null).SelectMany(m => m.FeeFormulas);
        }

        /// <summary>
        /// Every read reloads from the cache and rebuilds InvTree, while RefeTree is built only
        /// once and then reused; ProjectMoney items are excluded.
        /// </summary>
        protected IEnumerable<InvDetail> DataSource1
        {
            get
            {
                var flatList = Mapper.Map<List<InvDetail>>(dbCache.Items<WandHInvDetail>(
                   m => m.InvType != WandHInvDetail.INVType.ProjectMoney)).ToList();

                InvTree = TreeNodeFoactor.NewTree(new TreeNode<InvDetail>(), flatList);
                RefeTree = RefeTree ?? TreeNodeFoactor.NewTreeReferenceReport(flatList);
                List<InvDetail> invGroup = flatList.Where(m => m.InvType == WandHInvDetail.INVType.Group).ToList();
                EachTreeChildInvGroup(invGroup);
                AppendFeeItemCols();

                // Re-flattened from the tree, so items come in tree order and null node values are
                // dropped.
                flatList = InvTree.FlattenValue().Where(m => m != null).ToList();

                foreach (var item in flatList)
                {
                    Append_ItemCodeUnionRef(item, _feeOption?.IsRepeatPrint ?? true);

                    // With IsRepeatPrint off, an item that references another uses the referenced
                    // item's fee formulas.
                    string keyId = _feeOption?.IsRepeatPrint ?? true ? item.ID : (item.Reference ?? item.ID);

                    var calcFeeFormulas =
                        dbCache.ItemRange(typeof(CalcFeeFormula).FullName, keyId).Cast<CalcFeeFormula>().OrderBy(m => m.ODR).ToList();

                    // Formulas are ordered by ODR before the options are applied, and tagging
                    // comes afterwards, so the last remaining formula becomes the sum row.
                    item.FeeFormulas = FeeFormulaOpreater.feeOption(
                        Mapper.Map<List<FeeFormula>>(calcFeeFormulas), _feeOption);
                    FeeFormulaTag(item.FeeFormulas);
                    // Each formula is updated against the whole list and linked back to its item,
                    // which later lookups through Parent need.
                    item.FeeFormulas.ForEach(m =>
                    {
                        FeeFormulaOpreater.updateFormula(item.FeeFormulas, m);
                        m.Parent = item;
                    });

                    // A user-chosen material list overrides the default materials taken from the
                    // bill item.
                    if (_feeOption?.EndUserMaterials != null && _feeOption?.EndUserMaterials.Count > 0)
                    {
                        item.RcjAmounts = new RcjAmountData().GetDataSourceByUserChroseMaterial(item, _feeOption.EndUserMaterials);
                    }
                    else
                    {
                        item.RcjAmounts = new RcjAmountData().GetDataSourceByMasterFormInv(item);
                    }
                }

                return flatList;
            }
        }
        /// <summary>
        /// The fee-formula fields form the root, the InvDetail fields hang under it through PID,
        /// and the custom unit field hangs under the InvDetail root.
        /// </summary>
        public override IEnumerable<FieldEnity> FieldEnitys
        {
            get
            {
                var inv_d = FieldEnityExtensions.CreateModelFieldTree(typeof(InvDetail), "清单明细", true, nameof(InvDetail.InvGroup)).ToList();
                var feeFormulaFields = FieldEnityExtensions.CreateModelFieldTree(typeof(FeeFormula), "清单单价分析", false, nameof(FeeFormula.Parent)).ToList();

                var customFields = new List<FieldEnity> { ReportSourceManater.new_customize_fieldName("InvDetail.FUnit", "定额单位") }
                .Select(m => m).ToList();
                customFields.ForEach(m => m.PID = inv_d.First().ID);

                inv_d.First().PID = feeFormulaFields.First().ID;
                inv_d.AddRange(feeFormulaFields.Concat(customFields));

                return inv_d;
            }
        }
        /// <summary>
        /// Adds this source's name, WBS project type and duplicate header and footer settings to
        /// the base properties, then stores the bag on the report.
        /// </summary>
        public override PropertyBag InitProperties()
        {
            var flag = base.InitProperties();
            flag.AttachDataSourceName(SourceItem.InvFeeFormula)
                .AttachProjectX(ReportTypeEnum.WBS)
                .AttachDuplicateHeaderFoote();

            ReportBody.SetPropBag(flag);
            return flag;
        }

        /// <summary>
        /// Marks only the last formula as the sum row; the print handlers recognise sum rows solely
        /// by this tag. An empty list is left untouched.
        /// </summary>
        private void FeeFormulaTag(IEnumerable<FeeFormula> feeFormulas)
        {
            if (feeFormulas.Count() > 0)
            {
                feeFormulas.Last().Tag = "SumRow";
            }
        }

        /// <summary>
        /// Opens the material picker with the current choice; a confirmed choice is written back
        /// into the option format stored in the property bag so it stays with the report, and
        /// _feeOption is updated so the next data load uses it.
        /// </summary>
        public override void ButtonEditAction()
        {
            var chosenMaterials = SourceInvFeeFormulaMaterialPageViewModel.ShowPage(ModuleFactory.StaticContainer, _feeOption.EndUserMaterials);
            if (chosenMaterials != null)
            {
                var propBag = ReportBody.PropBag<PropertyBag>();
                var pvf = propBag?.Get<PropertyMeta>("打印内容配置").Value as PropertyValueFormat;
                var pvfOption = (InvFeeFormulaOption)pvf.ConvertToObj();
                pvfOption.EndUserMaterials = chosenMaterials;
                pvf.UpdateValueParmas(pvfOption);

                ReportBody.SetPropBag(propBag);
            }
            _feeOption.EndUserMaterials = chosenMaterials;
        }
    }
}
