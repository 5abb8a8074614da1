/*
 * Supplies bill-item rows to a spreadsheet report, grouped by category and flattened into one
 * ordered list. Reading DataSource maps the cached items and rebuilds the item tree. It then reads
 * the grouping options into _optGroup, adds per-group total rows to the tree and tags each row
 * with its category. GetDataSource filters that list, appends optional day-work and grand-total
 * rows, hides rows under contract items and renumbers ODR. The print handler registered in the
 * constructor reads _optGroup, so it only breaks groups after a data source has been built.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using InvDetail = ZALRIZA.AppBase.Model.Report.InvDetail;
using RcjDayWork = ZALRIZA.AppBase.Model.WandH.RcjDayWork;

namespace Module.ReportXlsx.Common.Data
{
    public class SourceInvGroupFlattenChild : SourceInvBase
    {
        #region 属性
        /// <summary>
        /// Filled by GroupBy from the report property bag; while it is still null, the print
        /// handler writes rows with no group footers.
        /// </summary>
        private InvDetailOption _optGroup;
        private List<InvDetail> DataMapSource
        {
            get
            {
                // Each read maps a fresh list from the cache, ordered by ODR, so callers never
                // share row objects with an earlier read.
                return Mapper.Map<List<InvDetail>>(dbCache.Items<ZALRIZA.AppBase.Model.WandH.InvDetail>().OrderBy(m => m.ODR));
            }
        }
        #endregion

        #region 构造器
        public SourceInvGroupFlattenChild(ReportAModel rb) : base(SourceItem.InvGroup, rb)
        {
            // Replaces plain row writing: with InvGroupBreak on, a change of category between the
            // previously written row and the current one first emits the table footer.
            PrintCore.DoWriteSource += (s, e) =>
            {
                //分组小计行
                var rowLast = (InvDetail)e.PrintCore.RecordWriteCells.Last().Value.WriteObj;
                var rowCur = e.WriteObj as InvDetail;
                if (_optGroup?.InvGroupBreak == true)
                {
                    if (rowLast != null && rowLast.InvGroup != rowCur.InvGroup)
                    {
                        // The footer is written with the previous row, so any group fields it
                        // prints come from the group that has just ended.
                        e.PrintCore.WritePartAppendEmpty(e.PrintCore.TableFooter, rowLast);
                    }

                    e.PrintCore.WritePartAutoBreak(e.PrintCore.TableDetail.DetailBody, e.WriteObj);
                }
                else
                {
                    e.PrintCore.WritePartAutoBreak(e.PrintCore.TableDetail.DetailBody, e.WriteObj);
                }
            };
        }
        #endregion

        #region 字段值

        /// <summary>
        /// Resolves a dotted field path for one row. Appended fee columns keyed by the last segment
        /// win first. A path starting with InvGroup, such as InvGroup.Name, reads Name from the
        /// row's category by reflection. Any other path reads the last segment from the row itself.
        /// An unknown property gives null.
        /// </summary>
        public override object GetDetailFiledValue(Object o, List<string> SplitEntity)
        {
            object r = null;
            var rowCur = o as InvDetail;
            if (rowCur.AppendCols?.ContainsKey(SplitEntity.Last()) == true)
            {
                
                r = rowCur.AppendCols[SplitEntity.Last()] ?? null;
            }
            else if (SplitEntity.First() == "InvGroup")
            {
               

                r = rowCur.InvGroup?.GetType().GetProperty(SplitEntity.Last())?.GetValue(rowCur.InvGroup) ?? null;
            }
            else
            {
                r = o.GetType().GetProperty(SplitEntity.Last())?.GetValue(o) ?? null;
            }
            return r;
        }

        #region 字段实数据源

        public override IEnumerable<FieldEnity> FieldEnitys
        {
            get
            {
                //模型属性字段树
                var x = typeof(InvDetail).CreateModelFieldTree("清单分类分项", false, "InvGroup").ToList();
                //费用科目列表
                var y = FeeItemCols.Select(m => ReportSourceManater.new_customize_fieldName(m.Key, m.Key)).ToList();
                //合并为树
                var r1 = new TreeNodeIIdPid<FieldEnity>(x);
                // Fee-item fields are hung under the first child of the model tree, beside the
                // plain item fields.
                var x1 = r1.Tree.Children.First();
                r1.AddChilds(y, x1);
                // Adds a 清单组 branch whose children repeat the item model, giving the InvGroup.*
                // paths that GetDetailFiledValue resolves.
                var x1_g = x1.AddChild(FieldEnityExtensions.Create("InvGroup", "清单组", x.First()));
                r1.AddChilds(typeof(InvDetail).CreateModel(x1_g.Value, true, "InvGroup"), x1_g);
                return x1.FlattenValue().Cast<FieldEnity>();
            }
        }
        #endregion
        #endregion

        #region 数据源
        /// <summary>
        /// 清单构成：1对1扩展为2-N条记录
        /// </summary>
        protected IEnumerable<InvDetail> DataSource
        {
            get
            {
              
                var source = DataMapSource;

                //清单表树
                InvTree = TreeNodeFoactor.NewTree(new TreeNode<InvDetail>(), source);

                // RefeTree is built once and kept, while InvTree is rebuilt on every read from the
                // newly mapped rows.
                RefeTree = RefeTree ?? TreeNodeFoactor.NewTreeReferenceReport(source);

                // Category rows are the group heads used by the tree walk and by GroupBy.
                var group = source.Where(m => m.InvType == ZALRIZA.AppBase.Model.WandH.InvDetail.INVType.分类).ToList();

                //突破父子节点关系近源记录
                EachTreeChildInvGroup(group);
                GroupBy(source);

                //获取清单的费用明细附加值(各费用项，累加之和)
                AppendFeeItemCols();

                return source;
            }
        }
        /// <summary>
        /// 字段特殊处理
        /// </summary>
        /// <param name="source"></param>
        public void GroupBy(List<InvDetail> source)
        {
            var p = ReportBody.PropBag<PropertyBag>();
            var group = source.Where(m => m.InvType == ZALRIZA.AppBase.Model.WandH.InvDetail.INVType.分类).ToList();

            // Each call fills one option on _optGroup; the display texts fall back to the given
            // defaults.
            p.TryPVFormatRef(nameof(InvDetailOption.InvGroupBreak), ref _optGroup);

            //分组后本组合计
            p.TryPVFormatRef(nameof(InvDetailOption.PerInvType), ref _optGroup);
            p.TryPVFormatRef(nameof(InvDetailOption.PerInvTypeDisplay), ref _optGroup, "本组合计");
            //,分组后父组合计：（“分类分组项(清单)”树节点非叶节点）[行数据“总合计”重复父记录] 。
            p.TryPVFormatRef(nameof(InvDetailOption.PerInvTypeParent), ref _optGroup);
            p.TryPVFormatRef(nameof(InvDetailOption.PerInvTypeParentDisplay), ref _optGroup, "总合计");
            //追加到树,经过树节点清单组字段足够赋值
            if (_optGroup?.PerInvType == true)
            {
                foreach (var c in group)
                {
                    var node = InvTree.TreeMap[c.ID];
                    // The group-total row carries the category's own Total and sits one level
                    // below it as the category's last child.
                    var row1 = InvGrouipSumRow(node.Value, _optGroup.PerInvTypeDisplay ?? "本组合计", node.Value.Total);

                    row1.InvType = ZALRIZA.AppBase.Model.WandH.InvDetail.INVType.分类;
                    row1.Level = node.Value.Level + 1;

                    node.AddChild(row1);
                }
            }

            if (_optGroup?.PerInvTypeParent == true)
            {
                foreach (var c in group)
                {
                    var nodeCur = InvTree.TreeMap[c.ID];
                    var nodeChildCur = nodeCur.Value;

                    // Here the row carries the parent category's Total instead; a top-level
                    // category with no parent gets 0.
                    var row1 = InvGrouipSumRow(nodeChildCur, _optGroup.PerInvTypeParentDisplay ?? "总合计", nodeCur.Parent?.Value?.Total ?? 0m);

                    row1.InvType = ZALRIZA.AppBase.Model.WandH.InvDetail.INVType.分类;
                    row1.Level = nodeCur.Value.Level + 1;

                    nodeCur.AddChild(row1);
                }
            }


            //增加分部工程清单组属性
            group.ForEach(c =>
            {
                // Runs after the total rows are added so they are tagged too. Categories are
                // handled in ODR order, so a row inside nested categories keeps the last one
                // processed.
                InvTree.TreeMap[c.ID].Traverse(m =>
                m.Value.InvGroup = c);
            });
        }
        public override IEnumerable<object> GetDataSource()
        {
            var p = ReportBody.PropBag<PropertyBag>();
            //--从模型带入的过滤条件，独自过滤
            var filtercheck = p.PVFormats().Select(m =>
            {
                var opt = m.GetOptionModel as InvDetailOption;
                // Levels are raised by 2 before the option becomes a filter string, so the filter
                // tests levels 2 higher than those set in the option.
                opt.Level += 2;
                opt.MaxLevel += 2;
                opt.MinLevel += 2;
                return m.ConvertToFilter(opt, mm => !mm.IsOption && mm.IsChecked);
            }).Where(m => !String.IsNullOrEmpty(m));

            // Non-empty per-format filters are OR-ed; with none, the filter string is empty.
            var filter = string.Join("||", filtercheck.ToArray());

            //过滤
            var source = DataSource.UseFilterJoin(filter).ToList();

            //零星工作项目总值
            if (p.TryPVFormat<InvDetailOption>(nameof(InvDetailOption.PrintLx), out var pvf, out var optLx, out var val) && optLx.PrintLx)
            {
                // The day-work row's value is the sum of SubPrice over all cached day-work
                // records.
                var price = dbCache.Items<RcjDayWork>().Sum(m => m.SubPrice);
                source.Add(InvGrouipSumRow(null, optLx.LxDisplay ?? "零星工作项目", price));
            }

            //清单合计
            if (p.TryPVFormat<InvDetailOption>(nameof(InvDetailOption.PerInvGroupSum), out var opt1) && opt1.PerInvGroupSum)
            {
                var map = InvTree.TreeMap;
                var list = source.Where(m => m.InvType == ZALRIZA.AppBase.Model.WandH.InvDetail.INVType.分类).ToList();
                // Keeps a category only if its parent is not also in the list: with A and its
                // child B both left, only A is summed; if the filter dropped A, B counts.
                list = list.Where(m => !map.TryGetValue(m.ID, out var node) || !list.Contains(node.Parent?.Value)).ToList();
                // The total sums only the outermost category rows left in source after filtering;
                // nested groups and the 本组合计/总合计 rows GroupBy added are not counted again.
                source.Add(InvGrouipSumRow(null, opt1.PerInvGroupSumDisplay ?? "合计", list.Sum(m => m.Total)));
            }

            //隐藏合约
            if (p.TryPVFormat<InvDetailOption>(nameof(InvDetailOption.ShowContract), out var opt3) && !opt3.ShowContract)
            {
                // Contract items are looked up in a fresh mapping, by ID, and matched to InvTree
                // nodes by ID.
                var zj_check = DataMapSource.Where(m => m.Contract).Select(m => m.ID).ToArray();
                // Collects every descendant of a contract item that is not itself a contract.
                // Those rows are removed, while the contract rows stay visible.
                var zj_child = zj_check.Where(m => InvTree.TreeMap[m].HasChildren).SelectMany(f => InvTree.TreeMap[f].FlattenNode())
                    .Where(m => !zj_check.Contains(m.Value.ID)).Select(m => m.Value.ID).ToArray();
                source = source.Where(m => !zj_child.Contains(m.ID)).ToList();
            }

            //重排序列号
            source.ForEach(m => m.ODR = source.IndexOf(m) + 1);

            // ODR has just been reset to the list position, so the third row here carries ODR 3.
            return source;
        }

        #endregion

        #region PropertyBag
        /// <summary>
        /// Stores the bag on ReportBody, where GroupBy and GetDataSource read their options back
        /// with PropBag.
        /// </summary>
        public override PropertyBag InitProperties()
        {
            var p = base.InitProperties();
            p.AttachDataSourceName(SourceItem.InvGroup).AttachProjectX(ReportTypeEnum.分部分项).AttachDuplicateHeaderFoote();
            ReportBody.SetPropBag<PropertyBag>(p);
            return p;
        }
        #endregion
    }
}
