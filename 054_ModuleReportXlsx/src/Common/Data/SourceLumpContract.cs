/*
 * Turns non-"others" inventory detail rows into a report data source for the lump-sum contract
 * template. Rows are read from the cache, ordered and mapped in DataMapSource, then arranged into
 * a tree. GetDataSource returns only the subtrees whose root is a contract row. It also loads the
 * group-break option into _optGroup, which the print handler registered in the constructor reads.
 * For that reason GetDataSource must run before printing; otherwise _optGroup stays null and no
 * group footers are written.
 */
using AutoMapper;
using MahApps.Metro.IconPacks;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;
using AlriVik.Frame;
using ZALRIZA.AppBase.Model.WandH;
using System.Windows.Input;
using System.Collections;
using AlriVik.DataManager;
using DevExpress.Xpf.Printing;
using Model = ZALRIZA.AppBase.Model;
using WandH = ZALRIZA.AppBase.Model.WandH;

namespace Module.ReportXlsx.Common.Data
{
    public class SourceLumpContract : SourceInvBase
    {
        /// <summary>
        /// Set only by GetDataSource; while it is null, the print handler treats the group break as
        /// off.
        /// </summary>
        InvDetailOption _optGroup;
        private List<Model.Report.InvDetail> DataMapSource
        {
            get
            {
                // Rows of type others never reach the report; the remaining rows are sorted by ODR
                // before mapping, so tree building sees them in that order.
                var dbList = dbCache.Items<WandH.InvDetail>(w => w.InvType != WandH.InvDetail.INVType.others);
                var result = dbList.OrderBy(w => w.ODR);
                
                return Mapper.Map<List<Model.Report.InvDetail>>(result);
            }
        }
 
        public SourceLumpContract(ReportAModel rb) : base(SourceItem.InvLumpContract, rb)
        {
            PrintCore.DoWriteSource += (s, e) => 
            {
                // The last recorded write is the previous detail row, so a change of InvGroup
                // between it and the current row marks a group boundary.
                var preCell = (Model.Report.InvDetail)e.PrintCore.RecordWriteCells.Last().Value.WriteObj;
                var item = e.WriteObj as Model.Report.InvDetail;
                
                // When the group changes, the footer for the finished group is written before the
                // new row. The footer is bound to the previous row so it shows that group's
                // values.
                if ((_optGroup?.InvGroupBreak ?? false) && preCell != null && preCell.InvGroup != item.InvGroup)
                {
                    // write footer
                    e.PrintCore.WritePartAppendEmpty(e.PrintCore.TableFooter, preCell);
                }

                e.PrintCore.WritePartAutoBreak(e.PrintCore.TableDetail.DetailBody, e.WriteObj);
            };
        }

        /// <summary>
        /// Resolves the last path segment in three steps: the row's AppendCols first, then a
        /// property of InvGroup when the path starts with "InvGroup", and finally a property of the
        /// row itself. For a path such as ["InvGroup","X"], an AppendCols key "X" takes precedence
        /// over InvGroup.X. A missing property yields null.
        /// </summary>
        public override object GetDetailFiledValue(object o, List<string> SplitEntity)
        {
            object m = null;
            var item = o as Model.Report.InvDetail;
            var cols = item.AppendCols;
            if (cols?.ContainsKey(SplitEntity.Last()) ?? false) 
            {
                m = cols[SplitEntity.Last()] ?? null;
            }
            else if (SplitEntity.First() == "InvGroup")
            {
                // 清单分项属性
                m = item.InvGroup?.GetType().GetProperty(SplitEntity.Last())?.GetValue(item.InvGroup) ?? null;
            }
            else
            {
                // 清单属性
                m = o.GetType().GetProperty(SplitEntity.Last())?.GetValue(o) ?? null;
            }
            
            return m;
        }

        public override IEnumerable<FieldEnity> FieldEnitys 
        {
            get 
            {
                var s1 = typeof(Model.Report.InvDetail)
                    .CreateModelFieldTree("清单分类分项", false, "InvGroup").ToList();
                // Each fee item column becomes a custom field whose key and name are both the
                // column key.
                var s2 = FeeItemCols.Select(m => ReportSourceManater.new_customize_fieldName(m.Key, m.Key)).ToList();
                
                var tree = new TreeNodeIIdPid<FieldEnity>(s1);
                var root = tree.Tree.Children.First();

                tree.AddChilds(s2, root);

                // Adds an InvGroup node under the root and gives it a copy of the row's model
                // fields, so group properties can be picked by path.
                var parent = root.AddChild(FieldEnityExtensions.Create("InvGroup", "清单组", s1.First(), false));
                tree.AddChilds(typeof(Model.Report.InvDetail).CreateModel(parent.Value, true, "InvGroup"), parent);
                
                return root.FlattenValue().Cast<FieldEnity>();
            }
        }

        protected IEnumerable<Model.Report.InvDetail> DataSource 
        {
            get 
            {
                InvTree = TreeNodeFoactor.NewTree(new TreeNode<Model.Report.InvDetail>(),
                 DataMapSource);

                // Flattens every subtree whose root is a contract row, so each contract is
                // followed by its descendants.
                var source = InvTree.TreeMap.Values.Where(m => m.Value.Contract).SelectMany(m => m.FlattenValue());

                var pre = InvTree.TreeMap.Values.Where(m => m.Value.Contract).Select(m => m.Value);
                
                EachTreeChildInvGroup(pre);

                return source;
            }
        }

        public override IEnumerable<object> GetDataSource()
        {
            var propbag = ReportBody.PropBag<PropertyBag>();
            propbag.TryPVFormat<InvDetailOption>(nameof(InvDetailOption.InvGroupBreak), out _, out _optGroup, out _);
            InvTree = TreeNodeFoactor.NewTree(new TreeNode<Model.Report.InvDetail>(),
                 DataMapSource);

            var pre = InvTree.TreeMap.Values.Where(m => m.Value.Contract).SelectMany(m => m.FlattenValue());
            EachTreeChildInvGroup(pre.Where(m=>m.Contract));

            // Hiding contracts removes only the contract rows themselves; their descendants stay
            // in the result.
            if (propbag.TryPVFormat(nameof(InvDetailOption.ShowContract), out InvDetailOption opt) && !opt.ShowContract) pre = pre.Where(m => !m.Contract);

            return pre;
        }

        public override PropertyBag InitProperties()
        {
            var prop = base.InitProperties();
            prop.AttachDataSourceName(SourceItem.InvLumpContract)
                    .AttachProjectX()
                    .AttachDuplicateHeaderFoote();
            // Stores the bag on ReportBody, where GetDataSource reads its options back.
            ReportBody.SetPropBag(prop);

            return prop;
        }
    }
}
